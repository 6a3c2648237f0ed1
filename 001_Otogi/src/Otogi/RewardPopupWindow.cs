/*
 * Popup that shows the icon and name of a reward item, chosen by item type and id. Show fills both
 * from the arguments and wires the close button. ItemName reads the name from the master table
 * matching the type.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 報酬のアイテムのアイコンと名前を見せるポップアップ
    /// </summary>
    public class RewardPopupWindow : Window
    {
        public new class Arguments : Window.Arguments
        {
            public ItemType ItemType;
            public int ItemId;

            public Arguments(ItemType itemType, int itemId)
            {
                ItemType = itemType;
                ItemId = itemId;
            }
        }

        [SerializeField] private ItemIcon itemIcon;
        [SerializeField] private Text itemNameLabel;
        [SerializeField] private Button closeButton;

        public override void Show(Window.Arguments args = null)
        {
            base.Show(args);
            // Show expects this class's Arguments; any other Arguments type makes the cast throw.
            var arguments = (Arguments)args;
            itemIcon.SetItem(arguments.ItemType, arguments.ItemId);
            itemNameLabel.text = ItemName(arguments.ItemType, arguments.ItemId);
            // Take(1) lets the close button act once per showing; the subscription is held in
            // autoDisposable.
            closeButton.OnClickAsObservableWithEffect().Take(1).Subscribe(_ => Close()).AddTo(autoDisposable);
        }

        //! マスターデータからアイテムの名前を引く
        private static string ItemName(ItemType itemType, int itemId)
        {
            var master = MasterDataManager.Instance;
            // Each listed type looks up its own master table by id. Money and gems have fixed
            // labels, and any type not listed gives an empty name.
            switch (itemType)
            {
                case ItemType.Weapon: return master.MWeapons[itemId].Name;
                case ItemType.Accessory: return master.MAccessories[itemId].Name;
                case ItemType.Item: return master.MItems[itemId].Name;
                case ItemType.Food: return master.MFoods[itemId].Name;
                case ItemType.Material: return master.MMaterials[itemId].Name;
                case ItemType.Skill: return master.MSkills[itemId].Name;
                case ItemType.Monster: return master.MMonsters[itemId].Name;
                case ItemType.Trophy: return master.MTrophies[itemId].Name;
                case ItemType.Spirit: return master.MSpirits[itemId].Name;
                case ItemType.Money: return "黃金";
                case ItemType.Gem: return "星寶石";
            }
            return string.Empty;
        }
    }
}
