/*
 * Runs the battle item panel and the per-monster target buttons that finish an item or skill use.
 * InitializedItemObject wires the open and close buttons and the item list, and
 * InitializedMonsterSelectButton wires one target button per party monster on a side. Picking an
 * item, or calling SetUseArgs and then Show, stores a pending ItemUseArgs and shows the target
 * buttons. Tapping a target closes the panel, looks up the live monster at that slot and, if it is
 * alive, UseAction sends the request. Every open path freezes the event processor with the Item
 * type, and every close path unfreezes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Lanvinex.BattleEngine.Models;
using JetBrains.Annotations;
using Otogi.Battle.Managements.Events.Actions;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Otogi.Battle.Managements
{
    public class BattleItemManager
    {
        /// <summary>
        /// UseAction reads this to choose UseItem or UseSkill for the same ItemId value.
        /// </summary>
        public enum SelectType
        {
            Item,
            Skill
        }

        /// <summary>
        /// Position is read only for Skill, where it limits the shown buttons to that side.
        /// SlotIndex is read only for Skill. CallBack runs after the request is sent.
        /// </summary>
        public class ItemUseArgs
        {
            public MonsterPosition Position { get; set; }

            public Action CallBack { get; set; }

            public SelectType SelectType { get; set; }

            public int ItemId { get; set; }

            public int SlotIndex { get; set; }
            
        }

        private readonly BattleClientApi api;
        private MonsterState selectMonster;
        /// <summary>
        /// Holds the pending action from selection until a target is tapped. Each SetUseArgs call
        /// replaces it.
        /// </summary>
        private ItemUseArgs useArgs;
        private Action selectCallBack;
        
        public BattleItemManager(BattleClientApi battleClientApi)
        {
            api = battleClientApi;
        }
        
        public void InitializedItemObject()
        {
            var itemGroup = api.BattleObjectManager.GetItemGroup();
            var fadeGroup = api.BattleObjectManager.GetFadeGroup();

            Global.ButtonMng.SetNonEffectAction(itemGroup.ItemButton.GetOpen().gameObject, 0.1f,
                () =>
                {
                    // The open tap does nothing until the gauge is exactly full, so a fillAmount
                    // of 0.99 ignores the tap.
                    if (itemGroup.ItemButton.GetGage().fillAmount < 1)
                    {
                        return;
                    }
                    
                    // The Item freeze pauses event processing while the panel is open. Both the
                    // close button and a target tap undo it.
                    api.EventProcessor.Freeze(EventProcessor.FreezeType.Item);
                    itemGroup.ItemButton.ShowClose();
                    // The list is reloaded from battle state on every open, so it reflects current
                    // item counts.
                    itemGroup.ItemList.SetItems(api.BattleState.Items);
                    fadeGroup.Filter.enabled = true;
                    // Subscribe starts the show sequence, and AddTo ties the subscription's
                    // lifetime to the item button's object.
                    itemGroup.ItemList.Show()
                        .Subscribe()
                        .AddTo(itemGroup.ItemButton);

                }, "click_02");

            Global.ButtonMng.SetNonEffectAction(itemGroup.ItemButton.GetClose().gameObject, 0.1f,
                () =>
                {
                    api.EventProcessor.Unfreeze(EventProcessor.FreezeType.Item);
                    itemGroup.ItemButton.HideClose();
                    fadeGroup.Filter.enabled = false;
                    HideSelectButton();
                    itemGroup.ItemList.Hide()
                        .Subscribe()
                        .AddTo(itemGroup.ItemButton);

                }, "click_02");
            
            itemGroup.ItemList.SetSelectCallBack(() =>
            {
                var item = itemGroup.ItemList.GetSelectItem();
                // The stored args have no Position or CallBack, so the target tap sends UseItem
                // with this id and runs no callback.
                ShowSelectButton();

                SetUseArgs(new ItemUseArgs
                {
                    SelectType = SelectType.Item,
                    ItemId = item.ItemState.ItemRef.Id
                });
            });
            
            itemGroup.ItemButton.SetItems(api.BattleState.Items);
            
        }

        /// <summary>
        /// Must run after the monster objects exist, because monsters without a button or an image
        /// are skipped and never wired.
        /// </summary>
        public void InitializedMonsterSelectButton(BattlefieldSide battlefieldSide)
        {
            var monsters = new List<MonsterState>(api.BattleState.PlayerParty.Where(p => p.Position.Side == battlefieldSide));

            for (var index = 0; index < monsters.Count; index++)
            {
                // Only the slot value is captured, so a later tap looks up whichever monster holds
                // that slot at that moment.
                var position = monsters[index].Position.Value;
                var monsterSkillData = GetMonsterPositionSkillData(monsters[index]);
                
                if (monsterSkillData.SelectButton == null ||
                    monsterSkillData.SelectButtonImage == null)
                {
                    continue;
                }

                Global.ButtonMng.SetNonEffectAction(monsterSkillData.SelectButton.gameObject, 0.5f,
                    () =>
                    {

                        var itemGroup = api.BattleObjectManager.GetItemGroup();
                        var fadeGroup = api.BattleObjectManager.GetFadeGroup();
                        // The panel closes before the target is checked. A tap on an empty slot or
                        // a dead monster still closes the panel but sends nothing.
                        api.EventProcessor.Unfreeze(EventProcessor.FreezeType.Item);
                        itemGroup.ItemButton.HideClose();
                        fadeGroup.Filter.enabled = false;
                        HideSelectButton();
                        itemGroup.ItemList.Hide()
                            .Subscribe()
                            .AddTo(itemGroup.ItemButton);

                        var target = api.BattleState.PlayerParty
                            .Where(p => p.Position.Side == battlefieldSide)
                            .FirstOrDefault(p => p.Position.Value == position);
                        
                        
                        if (target == null)
                        {
                            return;
                        }

                        // A dead monster at the slot ends the tap with no action.
                        if ((target.Flags & MonsterStateFlags.Dead) == MonsterStateFlags.Dead)
                        {
                            return;
                        }

                        UseAction(target);
                        
                    }, 
                    "click_02");
            }
        }

        /// <summary>
        /// Opens target selection without the item list, using whatever args SetUseArgs stored
        /// last.
        /// </summary>
        public void Show()
        {
            var itemGroup = api.BattleObjectManager.GetItemGroup();
            var fadeGroup = api.BattleObjectManager.GetFadeGroup();
            
            api.EventProcessor.Freeze(EventProcessor.FreezeType.Item);
            
            itemGroup.ItemButton.ShowClose();
            fadeGroup.Filter.enabled = true;
            ShowSelectButton();
        }

        /// <summary>
        /// Null is allowed. With null args, ShowSelectButton shows a button for every party
        /// monster.
        /// </summary>
        public void SetUseArgs([CanBeNull] ItemUseArgs args)
        {
            useArgs = args;
        }

        //배틀 캐릭터 select button을 show
        private void ShowSelectButton()
        {
            foreach (var monster in api.BattleState.PlayerParty)
            {
                // For a Skill with a Position, only monsters on that side get buttons. In every
                // other case, including null args, the whole party does.
                if (useArgs != null &&
                    useArgs.SelectType == SelectType.Skill &&
                    useArgs.Position != null)
                {
                    if (monster.Position.Side == useArgs.Position.Side)
                    {
                        ShowSelectButton(monster);
                    }
                }
                else
                {
                    ShowSelectButton(monster);
                }
            }
        }

        //배틀 캐릭터 select button을 hide
        private void HideSelectButton()
        {
            foreach (var monster in api.BattleState.PlayerParty)
            {
                var monsterSkillData = GetMonsterPositionSkillData(monster);
                
                if (monsterSkillData.SelectButton == null ||
                    monsterSkillData.SelectButtonImage == null)
                {
                    continue;
                }
                
                // Both are turned off, so the icon disappears and taps stop.
                monsterSkillData.SelectButtonImage.enabled = false;
                monsterSkillData.SelectButton.enabled = false;
            }
        }


        private void SetSelectButton(BattleObjectManager.MonsterSkillData monsterSkillData, bool isAction)
        {
            // The sprite key depends on battle size and on whether the button is usable. For
            // example, Small with isAction true gives 185, and any other size with isAction false
            // gives 34.
            var tableKey = 0;
            
            if (api.BattleSize == BattleSizes.Small)
            {
                if (isAction)
                {
                    tableKey = 185;
                }else
                {
                    tableKey = 186;
                }

            }else
            {
                if (isAction)
                {
                    tableKey = 33;
                }else
                {
                    tableKey = 34;
                }
            }

            
            monsterSkillData.SelectButtonImage.sprite = api.BattleSpriteManager.GetSprite(tableKey, "Basic");
            // The icon is always shown. The button accepts taps only when isAction is true, so
            // dead or connected monsters show a non-clickable icon.
            monsterSkillData.SelectButtonImage.enabled = true;
            monsterSkillData.SelectButton.enabled = isAction;
        }
        

        private void ShowSelectButton(MonsterState monster)
        {
            var monsterSkillData = GetMonsterPositionSkillData(monster);

            if (monsterSkillData.SelectButton == null)
            {
                return;
            }
            
            if (monsterSkillData.SelectButtonImage == null)
            {
                return;
            }

            // Dead monsters still get a button, but it is disabled.
            if ((monster.Flags & MonsterStateFlags.Dead) == MonsterStateFlags.Dead)
            {
                SetSelectButton(monsterSkillData, false);
                return;
            }
            

            // ContainsKey is checked before the indexer so that a monster with no entry does not
            // throw. A monster with one or more connected entries gets a disabled button.
            if (api.BattleState.ConnectedMonsters.ContainsKey(monster.EntityId) &&
                api.BattleState.ConnectedMonsters[monster.EntityId].Count > 0)
            {
                SetSelectButton(monsterSkillData, false);
                return;
            }
           
            SetSelectButton(monsterSkillData, true);
        }

        /// <summary>
        /// 몬스터 포지션 스킬버튼을 반환해준다.
        /// </summary>
        private BattleObjectManager.MonsterSkillData GetMonsterPositionSkillData(MonsterState monsterState)
        {
            // Returns null when no positional object is found for the monster.
            var monsterObject = api.BattleMonsterManager.GetMonsterPositionData(monsterState);

            if (monsterObject == null)
            {
                return null;
            }

            return monsterObject.SkillData;
        }

        private void UseAction(MonsterState monsterState)
        {
            switch (useArgs.SelectType)
            {
                case SelectType.Item:
                    api.ApiFacade.Action.UseItem(useArgs.ItemId, monsterState.EntityId);
                    break;
                case SelectType.Skill:
                    // For Skill, ItemId is passed as the skill id together with SlotIndex.
                    api.ApiFacade.Action.UseSkill(useArgs.ItemId, useArgs.SlotIndex, monsterState.EntityId);
                    break;
            }

            // The callback runs only after the request has been issued.
            if (useArgs.CallBack != null)
            {
                useArgs.CallBack();
            }
        }
    }
}
