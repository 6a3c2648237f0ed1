/*
 * Drives the raid panel: the participant count, notices about joining participants, and a fixed
 * set of damage rows. Initialize sets both frames from the Pop sheet and hides everything. The
 * caller fills the count through GetCount: InitializedCountNumbers clears and hides every digit,
 * CreateCountNumber then shows each digit needed, and SetCount makes the panel visible.
 * CreateInformationPerformance builds each notice as a DOTween sequence, and CloseInformation
 * removes it.
 */
using System;
using DG.Tweening;
using Otogi.Battle.Managements;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    /// <summary>
    /// レイドの参加人数・参加者のお知らせ・参加者毎のダメージ
    /// </summary>
    public class BattleParticipantObject : MonoBehaviour
    {
        /// <summary>参加者とその与ダメージ</summary>
        public class Participant
        {
            public int UserId { get; set; }
            public int MonsterId { get; set; }
            public long Damage { get; set; }
            public string UserName { get; set; }
        }

        /// <summary>参加人数の表示（桁は下から）</summary>
        [Serializable]
        public class Count
        {
            public GameObject Obj;
            public Image Frame;
            public Text[] Numbers;
        }

        /// <summary>参加者毎のダメージの一行</summary>
        [Serializable]
        public class DamageRow
        {
            public GameObject Obj;
            public Image Icon;
            public Text UserName;
            public Text Damage;
        }

        [SerializeField] private Count count;
        [SerializeField] private GameObject information;
        [SerializeField] private Image informationFrame;
        [SerializeField] private Text informationText;
        [SerializeField] private DamageRow[] damages;

        public void Initialize(BattleSpriteManager battleSpriteManager)
        {
            count.Frame.sprite = battleSpriteManager.GetSprite(BattleSpriteFileNames.Pop, (int)PopBasic.BasicPop);
            informationFrame.sprite = battleSpriteManager.GetSprite(BattleSpriteFileNames.Pop, (int)PopBasic.BasicPop);
            count.Obj.SetActive(false);
            information.SetActive(false);
            foreach (var row in damages)
            {
                row.Obj.SetActive(false);
            }
        }

        public void SetCount()
        {
            count.Obj.SetActive(true);
        }

        public Count GetCount()
        {
            return count;
        }

        public void InitializedCountNumbers()
        {
            foreach (var number in count.Numbers)
            {
                // Every slot is left empty and hidden, so a count with fewer digits than slots
                // shows no leftover numbers from an earlier count.
                number.text = string.Empty;
                number.enabled = false;
            }
        }

        /// <summary>
        /// 参加人数の一桁を表示する
        /// </summary>
        public void CreateCountNumber(Text number, string digit)
        {
            number.text = digit;
            number.enabled = true;
        }

        public void SetInformation()
        {
            // This only empties the text and does not change whether the notice is shown.
            informationText.text = string.Empty;
        }

        /// <summary>
        /// 新しい参加者のお知らせを一つ出す演出
        /// </summary>
        public Sequence CreateInformationPerformance(string display)
        {
            // The callback runs when the sequence reaches it, not when this method is called, so
            // the text is set only at that point. The text then fades in from transparent over 0.3
            // s.
            return DOTween.Sequence()
                .AppendCallback(() =>
                {
                    informationText.text = display;
                    // The colour is forced to white, so any other colour set on the text is
                    // replaced.
                    informationText.color = new Color(1, 1, 1, 0);
                    information.SetActive(true);
                })
                .Append(DOTween.To(() => informationText.color.a, a => informationText.color = new Color(1, 1, 1, a), 1f, 0.3f));
        }

        public void CloseInformation()
        {
            informationText.text = string.Empty;
            information.SetActive(false);
        }

        /// <summary>
        /// index番目の行に参加者の与ダメージを表示する
        /// </summary>
        public void SetDamage(Participant participant, int index)
        {
            // Rows beyond the fixed set are skipped, and index must not be negative.
            if (index >= damages.Length)
            {
                return;
            }
            var row = damages[index];
            row.UserName.text = participant.UserName;
            // Damage is shown with group separators, such as 1,234,567.
            row.Damage.text = participant.Damage.ToString("N0");
            row.Obj.SetActive(true);
            // The icon arrives later, so the row shows whatever sprite it had until then. AddTo
            // ties the subscription to this component's GameObject, so the subscription is
            // disposed when that object is destroyed.
            OtogiAssetBundleManager.Instance.LoadMMonsterIcon(participant.MonsterId)
                .Subscribe(sprite => row.Icon.sprite = sprite)
                .AddTo(this);
        }
    }
}
