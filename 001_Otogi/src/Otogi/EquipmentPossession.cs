/*
 * Shows the player's weapon, accessory, skill, character and spirit counts against their caps,
 * plus gem and gold totals, in labels that update as soon as a value is assigned. Awake subscribes
 * to GlobalDataManager.Instance.Atom, and each user snapshot it publishes is copied into the
 * labels by SetPossessionData. Awake also wires an optional gem shop button, whose callback
 * requests a fresh snapshot. Between snapshots, the Update* methods apply local deltas and set
 * IsUpdated.
 */
using System;
using Albevio.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 裝備中的數據
    /// </summary>
    public class EquipmentPossession : MonoBehaviour
    {
        /// <summary>
        /// Each setter writes through to its label; with no label the assignment is dropped
        /// entirely, so the stored value stays as it was.
        /// </summary>
        [Serializable]
        public class Possession
        {
            /// <summary>
            /// 最大數
            /// </summary>
            public int Max
            {
                get => max;
                set
                {
                    if (MaxLabel == null)
                    {
                        return;
                    }
                    max = value;
                    MaxLabel.text = max.ToString();
                }
            }

            /// <summary>
            /// 目前數量
            /// </summary>
            public int Current
            {
                get => current;
                set
                {
                    if (CurrentLabel == null)
                    {
                        return;
                    }
                    current = value;
                    // A negative count is still stored and displayed; the log names the label that
                    // received it.
                    if(Current < 0)
                    {
                        Debug.LogError($"{CurrentLabel.name} 的數值被設定為 0 未滿({current})。");
                    }
                    CurrentLabel.text = current.ToString();
                }
            }

            public Text MaxLabel;

            public Text CurrentLabel;

            private int max;
            private int current;
        }

        /// <summary>
        /// Same write-through rule as Possession, for a single uncapped long figure such as gem or
        /// gold.
        /// </summary>
        [Serializable]
        public class HeaderValue
        {
            /// <summary>
            /// 裝備數
            /// </summary>
            public long ItemValue
            {
                get => itemValue;
                set
                {
                    if (Label == null)
                    {
                        return;
                    }
                    itemValue = value;
                    if(itemValue < 0)
                    {
                        Debug.LogError($"{Label.name} 的數值被設定為 0 未滿({itemValue})。");
                    }
                    Label.text = itemValue.ToString();
                }
            }

            public Text Label;

            private long itemValue;
        }

        [SerializeField]
        private Possession weaponPossession;

        [SerializeField]
        private Possession accessoryPossession;

        [SerializeField]
        private Possession skillPossession;

        /// <summary>
        /// Fed from PossessionMonster and changed by UpdateMonsterPossession.
        /// </summary>
        [SerializeField]
        private Possession charaPossession;

        [SerializeField]
        private Possession spiritPossession;

        /// <summary>
        /// 武器裝備數
        /// </summary>
        public Possession WeaponPossession
        {
            set
            {
                weaponPossession = value;
            }
            get
            {
                return weaponPossession;
            }
        }

        [SerializeField]
        private HeaderValue gem;

        [SerializeField]
        private HeaderValue gold;

        [SerializeField]
        private Button addGemButton;

        /// <summary>
        /// 是否需要刷新(SNS登入檢查用)
        /// </summary>
        public bool IsUpdated { get; private set; }

        /// <summary>
        /// Each Atom value runs SetPossessionData, overwriting any local deltas from the Update*
        /// methods; AddTo ends the subscription when this component is destroyed.
        /// </summary>
        private void Awake()
        {
            GlobalDataManager.Instance.Atom
                .Subscribe(atom =>
                {
                    SetPossessionData();
                })
                .AddTo(this);

            // The gem button is optional; returning early leaves the Atom subscription above in
            // place.
            if (addGemButton == null)
            {
                return;
            }

            addGemButton
                .OnClickAsObservableWithEffect()
                .Subscribe(_ => 
                {
                    var callback = new Action(RefreshPossession);
                    Dialog.Show<GemShopDialog>(new GemShopDialog.Arguments(callback));
                })
                .AddTo(this);
        }

        /// <summary>
        /// 設定玩家持有物
        /// </summary>
        public void SetPossessionData()
        {
            var user = GlobalDataManager.Instance.Atom.Value;
            weaponPossession.Current = user.PossessionWeapon.Current;
            weaponPossession.Max = user.PossessionWeapon.Max;
            accessoryPossession.Current = user.PossessionAccessory.Current;
            accessoryPossession.Max = user.PossessionAccessory.Max;
            skillPossession.Current = user.PossessionSkill.Current;
            skillPossession.Max = user.PossessionSkill.Max;
            charaPossession.Current = user.PossessionMonster.Current;
            charaPossession.Max = user.PossessionMonster.Max;
            spiritPossession.Current = user.PossessionSpirit.Current;
            spiritPossession.Max = user.PossessionSpirit.Max;
            // Paid and free gems are shown together, for example 200 + 50 shows 250.
            gem.ItemValue = user.FreeGem + user.Gem;
            gold.ItemValue = user.Money;
        }

        private void RefreshPossession()
        {
            // Requests a new snapshot and applies only its gem total, on the main thread so that
            // the Unity UI label can be written.
            GlobalDataManager.Instance
                .UpdateAtom()
                .ObserveOnMainThread()
                .Subscribe(response =>
                {
                    gem.ItemValue = response.FreeGem + response.Gem;
                })
                .AddTo(this);
        }

        /// <summary>
        /// 更新武器持有量
        /// </summary>
        /// <param name="currentAdd"></param>
        /// <param name="maxAdd"></param>
        public void UpdateWeaponPossession(int currentAdd, int maxAdd = 0)
        {
            UpdatePossession(weaponPossession, currentAdd, maxAdd);
        }

        /// <summary>
        /// 更新裝飾品持有量
        /// </summary>
        /// <param name="currentAdd"></param>
        /// <param name="maxAdd"></param>
        public void UpdateAccessoryPossession(int currentAdd, int maxAdd = 0)
        {
            UpdatePossession(accessoryPossession, currentAdd, maxAdd);
        }

        /// <summary>
        /// 更新技能持有量
        /// </summary>
        /// <param name="currentAdd"></param>
        /// <param name="maxAdd"></param>
        public void UpdateSkillPossession(int currentAdd, int maxAdd = 0)
        {
            UpdatePossession(skillPossession, currentAdd, maxAdd);
        }

        /// <summary>
        /// 更新Monster持有量
        /// </summary>
        /// <param name="currentAdd"></param>
        /// <param name="maxAdd"></param>
        public void UpdateMonsterPossession(int currentAdd, int maxAdd = 0)
        {
            UpdatePossession(charaPossession, currentAdd, maxAdd);
        }

        /// <summary>
        /// 更新精靈持有量
        /// </summary>
        /// <param name="currentAdd"></param>
        /// <param name="maxAdd"></param>
        public void UpdateSpiritPossession(int currentAdd, int maxAdd = 0)
        {
            UpdatePossession(spiritPossession, currentAdd, maxAdd);
        }

        /// <summary>
        /// 刷新Possession數據
        /// </summary>
        /// <param name="possession"></param>
        /// <param name="currentAdd"></param>
        /// <param name="maxAdd"></param>
        private void UpdatePossession(Possession possession, int currentAdd, int maxAdd)
        {
            IsUpdated = true;
            // Clamps to the old Max before adding maxAdd: 48/50 with currentAdd 5 and maxAdd 10
            // gives 50/60. If MaxLabel is missing, Max keeps its stored 0, so any positive add
            // clamps Current to 0.
            var newCurrentPossession = possession.Current + currentAdd <= possession.Max ? possession.Current + currentAdd : possession.Max;
            possession.Current = newCurrentPossession;
            possession.Max = possession.Max + maxAdd;
        }

        /// <summary>
        /// 更新Gem
        /// </summary>
        /// <param name="currentAdd"></param>
        public void UpdateGemValue(int currentAdd)
        {
            IsUpdated = true;
            // Added without a cap; the next Atom value replaces this total with the snapshot's
            // figure.
            gem.ItemValue += currentAdd;
        }

        /// <summary>
        /// 更新Gold
        /// </summary>
        /// <param name="currentAdd"></param>
        public void UpdateGoldValue(int currentAdd)
        {
            IsUpdated = true;
            gold.ItemValue += currentAdd;
        }
    }
}
