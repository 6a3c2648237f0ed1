/*
 * Preloads the sprite atlases and battle effects needed before a battle while a loading screen
 * shows progress. StartLoad shows the screen, and LoadPrepareBattleAssetData then starts every
 * request in a fixed list at once. Each request's completion callback bumps a shared reactive
 * counter. Progress is reported from that counter, and a per-frame poll signals completion once
 * the counter reaches the list length. The returned observable emits a single Unit at completion
 * and never calls OnCompleted.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UniRx;
using UnityEngine.U2D;



namespace Otogi
{
    public class BattlePreloadManager : MonoBehaviour
    {
        /// <summary>
        /// Snapshot handed to the progress callback: how many list entries have reported
        /// completion, out of how many there are.
        /// </summary>
        private struct LoadProgress
        {
            public int TotalAssetCount { get; set; }
            public int LoadedAssetCount { get; set; }
        }

        public IObservable<Unit> StartLoad()
        {
            // AddTo ties the loading-screen subscription to this component, so destroying the
            // component disposes it.
            NowLoadingManager.Instance.Show(NowLoadingManager.Priority.BattleStart)
                            .Subscribe()
                            .AddTo(this);
            // A Subject is hot, but completion can only be signalled from a later frame update, so
            // a caller that subscribes as soon as StartLoad returns does not miss it.
            var subject = new Subject<Unit>();
            LoadPrepareBattleAssetData(() =>
                    {
                        subject.OnNext(Unit.Default);
                    },
                    progress:
                    progress =>
                    {
                        // Maps loading onto the first half of the bar. For example, 10 of 40
                        // finished gives 10 / 40 / 2 = 0.125, and all finished gives 0.5.
                        var p = (float) progress.LoadedAssetCount / (float) progress.TotalAssetCount / 2f;
                        NowLoadingManager.Instance.ProgressPercent = p;
                    });
            return subject.AsObservable();
        }
		
		/// <summary>
		/// Completion depends only on the counter reaching the number of list entries. Every entry
		/// must therefore call onLoadKeepCompleted exactly once, and an entry that never calls it
		/// holds completion back with no time limit.
		/// </summary>
		private void LoadPrepareBattleAssetData(Action onLoadCompleted, Action<LoadProgress> progress)
        {
            // TimeLogger.Finish must receive this same tag at the end to close the timing started
            // here.
            var ownerTag = "DebugMenu.LoadPcAssetData";
            TimeLogger.Start(ownerTag);
            // Shared count of finished requests. Every completion callback increments it, and both
            // the progress subscription and the completion poll read it.
            var loadedCount = new IntReactiveProperty();

            Action onLoadKeepCompleted = () =>
            {
                loadedCount.Value++;
            };

            // sprite
            Action<string, string> uiLoadAction = (assetBundleName, key) =>
            {
                // Loads one atlas bundle, copies all of its sprites out, and files them in the
                // shared Keep store under the group key. The counter rises once per atlas, not
                // once per sprite.
                OtogiAssetBundleManager.Instance.LoadPcUiSprites(assetBundleName)
                                       .Subscribe(spriteAtlas =>
                                       {
                                           var sprites = new Sprite[spriteAtlas.spriteCount];
                                           spriteAtlas.GetSprites(sprites);
                                           var Keep = Global.ResourceMng.Keep;

                                           foreach (var sprite in sprites)
                                           {
                                               assetBundleName = assetBundleName.ToLower();

                                               // The group dictionary is created the first time its
                                               // key is used, so several atlases could share one
                                               // group.
                                               if (!Keep.ContainsKey(key))
                                               {
                                                   Keep.Add(key, new SafeDictionary<string, Sprite>());
                                               }
                                               // Sprites copied out of a SpriteAtlas carry a
                                               // "(Clone)" suffix. Stripping it lets lookups use
                                               // the plain sprite name.
                                               var spriteName = sprite.name.Replace("(Clone)", "");

                                                // The first sprite stored under a name wins. Later
                                                // sprites with that name are skipped rather than
                                                // overwritten, including every sprite when the same
                                                // atlas loads again into the same group.
                                                if (!Keep[key].ContainsKey(spriteName))
                                               {
                                                   Keep[key].Add(spriteName, sprite);
                                               }
                                           }
                                           // Runs after all of the atlas's sprites are stored, so
                                           // the whole atlas counts as one list entry.
                                           onLoadKeepCompleted();
                                       });
            };
            // Each entry is one request and one expected completion, and the list length is the
            // completion target. The atlas "ui/common_icon_ui" under "Icon" appears twice and
            // counts twice. Its second load adds no sprites but still increments the counter.
            var loadList = new List<Action>
            {
                () => uiLoadAction("ui/battle_basic_ui", "Basic"),
                () => uiLoadAction("ui/common_button170_ui", "Button170"),
                () => uiLoadAction("ui/common_button200_ui", "Button200"),
                () => uiLoadAction("ui/config_ui", "Config"),
                () => uiLoadAction("ui/battle_damage_ui", "DamageText"),
                ()=> uiLoadAction("ui/common_etc_ui", "Etc"),
                () => uiLoadAction("ui/gemshop_ui", "GemShopManager"),
                () => uiLoadAction("ui/common_icon_ui", "Icon"),
                () => uiLoadAction("ui/battle_number_ui", "Number"),
                () => uiLoadAction("ui/battle_pop_ui", "Pop"),
                () => uiLoadAction("ui/common_tab_ui", "Tab"),
                () => uiLoadAction("ui/common_window_ui", "Window"),
                () => uiLoadAction("ui/common_icon_ui", "Icon"),
                () => uiLoadAction("ui/questprep_ui", "QuestPrep"),
                
// effect/etc
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/boss_appear",onLoadKeepCompleted),
                ()=> Global.ResourceMng.LoadKeepBattleEffect("effect/etc/boss_knock_down" ,onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/button_activate",onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/button_full",onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/chara_tool_activate",onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/charge_full",onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/charge_wait",onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/ef_txt_battlestart00",onLoadKeepCompleted),
                ()=> Global.ResourceMng.LoadKeepBattleEffect("effect/etc/ef_txt_battlestart01" ,onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/ef_txt_battlestart02" ,onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/ef_txt_battlestart03" ,onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/ef_txt_lose" ,onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/ef_txt_start" ,onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/ef_txt_win" ,onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/enemy_appear",onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/enemy_knock_down" ,onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/middle_boss_appear",onLoadKeepCompleted),
                ()=> Global.ResourceMng.LoadKeepBattleEffect("effect/etc/null_dishes" ,onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/passive",onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/push_skill",onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/push_wait" ,onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/reader_skill" ,onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/resist",onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/resurrection",onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/skill_activate" ,onLoadKeepCompleted),
                ()=> Global.ResourceMng.LoadKeepBattleEffect("effect/etc/skill_full" ,onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/skill_idle_blue",onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/skill_idle_pink",onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/skill_idle_purple",onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/skill_idle_red" ,onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/skill_invoke01" ,onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/skill_invoke02" ,onLoadKeepCompleted),
                ()=> Global.ResourceMng.LoadKeepBattleEffect("effect/etc/skill_push_wait" ,onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/skill_wait",onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/etc/treasure_hunt" ,onLoadKeepCompleted),

// effect/skill 基本攻撃
                ()=> Global.ResourceMng.LoadKeepBattleEffect("effect/skill/natk_01" ,onLoadKeepCompleted),
                ()=> Global.ResourceMng.LoadKeepBattleEffect("effect/skill/natk_02" ,onLoadKeepCompleted),
                ()=> Global.ResourceMng.LoadKeepBattleEffect("effect/skill/natk_03" ,onLoadKeepCompleted),
                ()=> Global.ResourceMng.LoadKeepBattleEffect("effect/skill/natk_04" ,onLoadKeepCompleted),
                ()=> Global.ResourceMng.LoadKeepBattleEffect("effect/skill/natk_05" ,onLoadKeepCompleted),
                ()=> Global.ResourceMng.LoadKeepBattleEffect("effect/skill/natk_06" ,onLoadKeepCompleted),
                () => Global.ResourceMng.LoadKeepBattleEffect("effect/skill/natk_07", onLoadKeepCompleted),

            };
                      
            // ロードするアセット
            foreach (var action in loadList)
            {
                // All requests start here together, and their completions arrive in whatever order
                // the loads finish.
                action();
            }
            
            

            // This subscription is made after the requests have started. A ReactiveProperty pushes
            // its current value on subscribe, so completions that already happened are still
            // reported at once.
            if (progress != null)
            {
                loadedCount.Subscribe(v => {
                    var o = new LoadProgress
                    {
                        LoadedAssetCount = v,
                        TotalAssetCount = loadList.Count,
                    };
                    progress(o);
                });
            }
            
            // Polls every frame and logs the count until the counter reaches the list length.
            // Take(1) makes the finish run once and ends the poll.
            Observable.EveryUpdate()
                      .Do(_ => Debug.Log($"loadedCount={loadedCount.Value}/{loadList.Count}"))
                      .Where(_ => loadedCount.Value >= loadList.Count)
                      .Take(1)
                      .Subscribe(_ =>
                       {
                           TimeLogger.Finish(ownerTag);
                           // Runs StartLoad's callback, which emits on the subject returned to the
                           // caller.
                           onLoadCompleted();
                       });
        }
    }
}
