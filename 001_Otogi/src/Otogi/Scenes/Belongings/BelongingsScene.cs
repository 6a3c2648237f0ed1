/*
 * Belongings screen that shows one of seven item lists at a time and can switch them into a lock
 * mode. SceneStart maps each list to its type, wires the tab, lock and back buttons, and opens the
 * item tab. ChangeTab activates only the chosen list and sets it up with the current lock flag.
 * SetLock sets the flag on every list at once, so a later tab opens in the same mode. The back
 * button returns to the previous scene with its history context.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Scenes.Belongings
{
    /// <summary>
    /// 所持品画面 タブ(BelongingsType)ごとに一覧(IBelongingsContent)を切り替える
    /// </summary>
    public class BelongingsScene : SceneBase
    {
        [SerializeField] private Button itemButton;
        [SerializeField] private Button foodButton;
        [SerializeField] private Button materialButton;
        [SerializeField] private Button accessoryButton;
        [SerializeField] private Button skillButton;
        [SerializeField] private Button weaponButton;
        [SerializeField] private Button trophyButton;
        //! お気に入り(ロック)を切り替えるモード
        [SerializeField] private Button lockButton;
        [SerializeField] private Button backButton;
        [SerializeField] private BelongingsItemList itemList;
        [SerializeField] private BelongingsFoodList foodList;
        [SerializeField] private BelongingsMaterialList materialList;
        [SerializeField] private BelongingsAccessoryList accessoryList;
        [SerializeField] private BelongingsSkillList skillList;
        [SerializeField] private BelongingsWeaponList weaponList;
        [SerializeField] private BelongingsTrophyList trophyList;

        private Dictionary<BelongingsType, MonoBehaviour> contents;
        private bool locking;

        public BelongingsType Current { get; private set; }

        public override void SceneStart(Subject<Unit> onSceneInitialized)
        {
            // Every list here must implement IBelongingsContent, because ChangeTab and SetLock
            // cast these values to it.
            contents = new Dictionary<BelongingsType, MonoBehaviour>
            {
                { BelongingsType.Item, itemList }, { BelongingsType.Food, foodList }, { BelongingsType.Material, materialList },
                { BelongingsType.Accessory, accessoryList }, { BelongingsType.Skill, skillList },
                { BelongingsType.Weapon, weaponList }, { BelongingsType.Trophy, trophyList },
            };
            //! each tab's type is scene data: the BelongingsTypeReference on its button
            foreach (var button in new[] { itemButton, foodButton, materialButton, accessoryButton, skillButton, weaponButton, trophyButton })
            {
                // Each tab button needs a BelongingsTypeReference whose type is a key of contents;
                // otherwise the lookup or the switch fails.
                var type = button.GetComponent<BelongingsTypeReference>().BelongingsType;
                button.OnClickAsObservableWithEffect().Subscribe(_ => ChangeTab(type)).AddTo(this);
            }
            // Each press flips the mode, so the same button turns lock mode on and off.
            lockButton.OnClickAsObservableWithEffect().Subscribe(_ => SetLock(!locking)).AddTo(this);
            backButton.OnClickAsObservableWithEffect()
                .Subscribe(_ => SceneChanger.Instance.Prev(SceneChanger.Instance.GetHistoryContext(), new FadeTransition(FadeTransition.Control.Auto))).AddTo(this);
            // The item tab opens before initialisation is reported, so the first list is already
            // set up.
            ChangeTab(BelongingsType.Item);
            base.SceneStart(onSceneInitialized);
        }

        public void ChangeTab(BelongingsType type)
        {
            Current = type;
            foreach (var pair in contents)
            {
                pair.Value.gameObject.SetActive(pair.Key == type);
            }
            var content = (IBelongingsContent)contents[type];
            // The lock flag is copied before Setup, so a newly opened tab follows the current
            // mode.
            content.toLock = locking;
            content.Setup(contents[type].gameObject);
        }

        //! ロックモードの間、一覧のセルを押すとお気に入りが切り替わる
        private void SetLock(bool enabled)
        {
            locking = enabled;
            foreach (var content in contents.Values)
            {
                ((IBelongingsContent)content).toLock = enabled;
            }
            // Only these three lists also get a select-lock call; the other lists see only the
            // toLock flag.
            accessoryList.SetSelectLock(enabled);
            skillList.SetSelectLock(enabled);
            weaponList.SetSelectLock(enabled);
        }
    }
}
