/*
 * Fills a soul-growth panel with a soul's current stats, expected skill rank and remaining
 * training count, and marks which stats rose. SetInitStatus draws the values and hides every
 * arrow. SetArrow then shows one arrow for each raised stat, or only the last arrow when none
 * rose. SetReset hides them all again.
 */
using System;
using Otogi.ApiClients;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Scenes.Apartment
{
    /// <summary> 魂魄狀態區塊 </summary>
    public class GrowSoulStatus : MonoBehaviour
    {
        [SerializeField]
        Text hp;
        [SerializeField]
        Text attack;
        [SerializeField]
        Text defence;
        [SerializeField]
        Text magicAttack;
        [SerializeField]
        Text heal;
        [SerializeField]
        Text speed;
        [SerializeField]
        Text rank;
        [SerializeField]
        Text trainingCount;

        /// <summary>
        /// One arrow per stat in the order HP, offence, defence, magic, heal, speed, followed by
        /// one extra arrow used when no stat rose.
        /// </summary>
        [SerializeField]
        GameObject[] arrows;

        [SerializeField]
        Transform[] baseTransform;

        void Awake()
        {
        }

        public void SetInitStatus(Arguments result)
        {
            hp.text = result.growingSoulViewModel.Status.Hp.ToString();
            attack.text = result.growingSoulViewModel.Status.Offence.ToString();
            defence.text = result.growingSoulViewModel.Status.Defence.ToString();
            magicAttack.text = result.growingSoulViewModel.Status.Magic.ToString();
            heal.text = result.growingSoulViewModel.Status.Heal.ToString();
            speed.text = result.growingSoulViewModel.Status.Speed.ToString();
            rank.text = result.growingSoulViewModel.ExpectedSkillRank.ToString();
            trainingCount.text = result.growingSoulViewModel.BolsterTimesLeft.ToString();

            foreach (var arrow in arrows)
            {
                arrow.SetActive(false);
            }
        }

        public void SetArrow(Constant.SoulStatusFlags flags)
        {
            // Index i here matches arrows[i], so this order and the inspector order of arrows must
            // agree.
            Constant.SoulStatusFlags[] values = new Constant.SoulStatusFlags[]
            {
                Constant.SoulStatusFlags.HP,
                Constant.SoulStatusFlags.Offence,
                Constant.SoulStatusFlags.Defence,
                Constant.SoulStatusFlags.Magic,
                Constant.SoulStatusFlags.Heal,
                Constant.SoulStatusFlags.Speed,
            };

            bool isStatusUp = false;
            // Walks every arrow but the last. With more than seven arrows, values[i] would run
            // past its six entries. For example, flags = Offence | Speed lights arrows 1 and 5 and
            // clears the rest.
            for (int i = 0; i < arrows.Length - 1; i++)
            {
                if (flags.HasFlag(values[i]))
                {
                    arrows[i].SetActive(true);
                    isStatusUp = true;
                }
                else
                {
                    arrows[i].SetActive(false);
                }
            }

            // The final arrow is shown only when no flag matched, for example when flags has none
            // of the six stats set.
            if (isStatusUp)
            {
                arrows[arrows.Length - 1].SetActive(false);
            }
            else
            {
                arrows[arrows.Length - 1].SetActive(true);
            }
        }

        public void SetReset()
        {
            for (int i = 0; i < arrows.Length; i++)
            {
                arrows[i].SetActive(false);
            }
        }

        public class Arguments
        {
            public GrowingSoulViewModel growingSoulViewModel;
            public string Rank;
            public int TrainingCount;
            public Action CallBack;

            /// <summary>
            /// Only the view model and the callback are set here; Rank and TrainingCount keep their
            /// default values.
            /// </summary>
            public Arguments(GrowingSoulViewModel viewModel, Action callBack)
            {
                growingSoulViewModel = viewModel;
                CallBack = callBack;
            }
        }
    }
}
