using System;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 精霊(モンスター)一覧の一つ 押されたら設定された処理に精霊を渡す
    /// </summary>
    public class MonsterListCell : MonoBehaviour
    {
        [SerializeField] private Button button;
        [SerializeField] private ItemIcon icon;
        [SerializeField] private Text nameText;
        [SerializeField] private Text levelText;
        [SerializeField] private GameObject inSlotMark;

        public Image MonsterImage;
        public Image SelectedIcon;

        private Action<USpiritViewModel2> spiritButtonAction = _ => { };

        public USpiritViewModel2 USpiritDetail { get; private set; }

        private void Awake()
        {
            button.OnClickAsObservableWithEffect().Where(_ => USpiritDetail != null)
                .Subscribe(_ => spiritButtonAction(USpiritDetail)).AddTo(this);
        }

        /// <summary>
        /// 精霊を表示する withStatus ならレベルの代わりにステータスを、clearSelection なら選択を外す
        /// </summary>
        public void SetSpiritData(USpiritViewModel2 spirit, bool withStatus, bool clearSelection = false)
        {
            if (spirit == null)
            {
                return;
            }
            USpiritDetail = spirit;
            name = $"Spirit{spirit.Id}";
            icon.SetItem(ItemType.Spirit, spirit.MSpiritId);
            nameText.text = MasterDataManager.Instance.MSpirits[spirit.MSpiritId].Name;
            levelText.text = withStatus ? $"HP{spirit.Status?.Hp}" : $"Lv.{spirit.Level}";
            inSlotMark.SetActive(spirit.IsInSlot);
            if (clearSelection)
            {
                SelectedIcon.gameObject.SetActive(false);
            }
        }

        public void SetSpiritButtonAction(Action<USpiritViewModel2> action)
        {
            spiritButtonAction = action;
        }
    }
}
