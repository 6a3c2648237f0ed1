/*
 * Sets up a battle scene: it wires the battle client and its managers, loads the battle info and
 * quest data, preloads assets, and returns the timer and stamp UI objects. Most steps return an
 * IObservable<Unit> so a caller can chain them. InitializeLoadingSequence must run before
 * StartLoadingSequence and StopLoadingSequence, because it creates the disposable that holds the
 * progress timer. InitializeBattleModels fills InfoModel, and SetBattleManagerParamaters and
 * LoadQuestData read it afterwards, so they must come later. PlayFirstWaveBGM plays the track that
 * LoadAssets picks, so LoadAssets has to be subscribed first.
 */
using UnityEngine;
using Albevio;

using Ixteren.Unity.Services;
using Ixteren.Unity.Utils;

using System;
using System.Collections.Generic;
using System.Linq;

using UniRx;
using UniRx.Triggers;
using UnityEngine.SceneManagement;

using Lanvinex.BattleEngine;
using Lanvinex.BattleEngine.Models;
using Lanvinex.BattleEngine.Enums;
using Lanvinex.BattleEngine.Events;
using Lanvinex.BattleEngine.Events.BattleEvents;
using Lanvinex.BattleEngine.TurnManagement.BattleSchedulers;

using Otogi.ApiClients;
using Albevio.ApiClients;
using Otogi.Battle.Models;
using Otogi.Battle.Objects;
using Otogi.Battle.Enums;
using Otogi.Battle.EventHandles;
using Otogi.Battle.Animation.Objects;
using Otogi.Battle.Managements;
using Otogi.Battle.Models.Status.Objects;
using Otogi.Battle.UserInterfaces;

namespace Otogi.Battle
{
    /// <summary>
    /// バトル初期化マネージャー
    /// </summary>
    public class BattleInitializationManager
    {
        /// <summary>
        /// Null until the observable from InitializeBattleModels emits. SetBattleManagerParamaters
        /// and LoadQuestData dereference it, so calling either of them earlier throws.
        /// </summary>
        public BattleInfoViewModel InfoModel { get; private set; }
        /// <summary>
        /// Assigned and shown in InitializeLoadingSequence and not read anywhere else in this
        /// class.
        /// </summary>
        private BattleConnectedObject battleConnectedObject;
        /// <summary>
        /// Holds the subscription for the progress timer. It is created in
        /// InitializeLoadingSequence, so StartLoadingSequence and StopLoadingSequence hit a null
        /// reference if that method has not run.
        /// </summary>
        private CompositeDisposable TimerDisposable;
        /// <summary>
        /// BGM name chosen while LoadAssets builds its list, and played later by PlayFirstWaveBGM.
        /// It stays null until LoadAssets is subscribed.
        /// </summary>
        private string bgmOnStart;

        /// <summary>
        /// 初遇化バトル
        /// </summary>
        /// <param name="objectManager"></param>
        /// <returns></returns>
        public IObservable<Unit> InitializeLoadingSequence(BattleObjectManager objectManager)
        {
            // Resets the bar to zero and replaces the timer container. Calling this again after a
            // stop gives StartLoadingSequence a fresh container to add to.
            NowLoadingManager.Instance.ProgressPercent = 0.0f;
            TimerDisposable = new CompositeDisposable();
            battleConnectedObject = objectManager.GetBattleConnectedObject();
            battleConnectedObject.Show();
            // Completes at once with a single Unit; all the work above runs synchronously.
            return Observable.Return(Unit.Default);
        }

        /// <summary>
        /// ローディングを開始
        /// </summary>
        /// <returns></returns>
        public IObservable<Unit> StartLoadingSequence()
        {
            // 一定間隔で進捗率を増加させる
            Observable
                .Do(Observable.Timer(TimeSpan.FromSeconds(0), TimeSpan.FromMilliseconds(1)), _ =>
                {
                    // Each tick adds 0.03 while the value is below 0.94. From zero it climbs 0.03,
                    // 0.06 … 0.93, and one more step gives about 0.96, where it stops until
                    // StopLoadingSequence sets 1.0.
                    if (NowLoadingManager.Instance.ProgressPercent < 0.94f)
                        NowLoadingManager.Instance.ProgressPercent += 0.03f;
                })
                .Subscribe()
                .AddTo(TimerDisposable);
            // The timer keeps running after this returns; only StopLoadingSequence ends it.
            return Observable.Return(Unit.Default);
        }

        /// <summary>
        /// ローディングを終了
        /// </summary>
        /// <returns></returns>
        public void StopLoadingSequence()
        {
            // カウンタの管理を停止
            TimerDisposable.Dispose();
            // Set after the dispose, so no remaining tick can overwrite the final value.
            NowLoadingManager.Instance.ProgressPercent = 1.0f;
        }

        /// <summary>
        /// バトルマネージャーの処理
        /// </summary>
        /// <param name="objectManager"></param>
        /// <param name="spriteManager"></param>
        public BattleClientApi GetBattleClientApi(BattleObjectManager objectManager, BattleSpriteManager spriteManager)
        {
            // Shared members are set first in the initializer, so every manager constructed below
            // receives an api whose object, sprite, API and interface members are already filled.
            var battleClientApi = new BattleClientApi
            {
                BattleObjectManager = objectManager,
                BattleSpriteManager = spriteManager,
                CurrentStatus = new BattleClient.Status(),
                BattleApiManager = new BattleApiManager(),
                AutoDisposable = new CompositeDisposable(),
                BattleClientInterface = new BattleClientInterface(),
            };
            // Each manager gets the same api instance and is stored back on it. The four
            // Initialize calls at the end run only after every manager field has been assigned.
            battleClientApi.BattleMonsterManager = new BattleMonsterManager(battleClientApi);
            battleClientApi.BattleUserInfoManager = new BattleUserInfoManager(battleClientApi);
            battleClientApi.BattleAnimationManager = new BattleAnimationManager(battleClientApi);
            battleClientApi.BattleDamageManager = new BattleDamageManager(battleClientApi);
            battleClientApi.BattleEffectManager = new BattleEffectManager(battleClientApi);
            battleClientApi.BattleMonsterStatusManager = new BattleMonsterStatusManager(battleClientApi);
            battleClientApi.BattleOrbManager = new BattleOrbManager(battleClientApi);
            battleClientApi.BattleSpiritManager = new BattleSpiritManager(battleClientApi);
            battleClientApi.BattleAuraManager = new BattleAuraManager(battleClientApi);
            battleClientApi.BattleSkillNameManager = new BattleSkillNameManager(battleClientApi);
            battleClientApi.BattleWindowManager = new BattleWindowManager(battleClientApi);
            battleClientApi.BattleItemManager = new BattleItemManager(battleClientApi);
            battleClientApi.BattleSkillCardManager = new BattleSkillCardManager(battleClientApi);
            battleClientApi.BattleChainSkillManager = new BattleChainSkillManager(battleClientApi);
            battleClientApi.BattleConfigurationManager = new BattleConfigurationManager(battleClientApi);
            battleClientApi.BattleDropManager = new BattleDropManager(battleClientApi);
            battleClientApi.BattleParticipantManager = new BattleParticipantManager(battleClientApi);
            battleClientApi.BattleAttackFailedManager = new BattleAttackFailedManager(battleClientApi);
            battleClientApi.BattleClientInterface.Initialize(battleClientApi);
            battleClientApi.BattleChainSkillManager.Initialize();
            battleClientApi.BattleSpriteManager.Initialize();
            battleClientApi.BattleAuraManager.Initialize();
            return battleClientApi;
        }

        /// <summary>
        /// BattleClientEventApiの初期化
        /// </summary>
        /// <param name="battleClientApi"></param>
        /// <returns></returns>
        public BattleClientEventApi GetBattleClientEventApi(BattleClientApi battleClientApi)
        {
            // Builds one handler per engine event, each bound to the same api. The returned object
            // is only a container; nothing here subscribes the handlers.
            return new BattleClientEventApi()
            {
                BattleStartedEvent = new BattleStartedEvent(battleClientApi),
                BattleEndedEvent = new BattleEndedEvent(battleClientApi),
                BattlePlayerAlmostDefeatedEvent = new BattlePlayerAlmostDefeatedEvent(battleClientApi),
                BattleSpawnedEvent = new BattleSpawnedEvent(battleClientApi),
                BattleWaveStartedEvent = new BattleWaveStartedEvent(battleClientApi),
                BattleWaveEndedEvent = new BattleWaveEndedEvent(battleClientApi),
                BattleTurnStartedEvent = new BattleTurnStartedEvent(battleClientApi),
                BattleAttackeEvent = new BattleAttackEvent(battleClientApi),
                BattleAttackFailedEvent = new BattleAttackFailedEvent(battleClientApi),
                BattleSkillEvent = new BattleSkillEvent(battleClientApi),
                BattleChainSkillUsedEvent = new BattleChainSkillUsedEvent(battleClientApi),
                BattleCheatedDeathEvent = new BattleCheatedDeathEvent(battleClientApi),
                BattleApItemUsedEvent = new BattleApItemUsedEvent(battleClientApi),
                BattleSpecialActionMonsterSummonedEvent = new BattleSpecialActionMonsterSummonedEvent(battleClientApi),
                BattleSkillMutationChangedEvent = new BattleSkillMutationChangedEvent(battleClientApi),
                BattleAuraEndedEvent = new BattleAuraEndedEvent(battleClientApi),
                BattlePhaseChangedEvent = new BattlePhaseChangedEvent(battleClientApi),
                BattleDelayedEvent = new BattleDelayedEvent(battleClientApi),
                BattleModelChangedEvent = new BattleModelChangedEvent(battleClientApi),
                BattleAttributeChangedEvent = new BattleAttributeChangedEvent(battleClientApi),
                BattleMonsterExplodedEvent = new BattleMonsterExplodedEvent(battleClientApi),
                BattleMonsterPartDestroyedEvent = new BattleMonsterPartDestroyedEvent(battleClientApi),
                BattleFinishingMoveShieldEvent = new BattleFinishingMoveShieldEvent(battleClientApi),
                BattleCageEvent = new BattleCageEvent(battleClientApi),
                SpecialPhaseChangedEvent = new SpecialPhaseChangedEvent(battleClientApi),
                BattleDroppedEvent = new BattleDroppedEvent(battleClientApi),
                BattleParticipantEvent = new BattleParticipantEvent(battleClientApi),
                BattleSynchronizedEvent = new BattleSynchronizedEvent(battleClientApi),
                BattleEnragedModeStateChangedEvent = new BattleEnragedModeStateChangedEvent(battleClientApi),
                BattleChainSkillFailedEvent = new BattleChainSkillFailedEvent(battleClientApi),
                BattleSharedHPMonsterHpChangedEvent = new BattleSharedHPMonsterHpChangedEvent(battleClientApi),
                BattleAlmostVictoriousEvent = new BattleAlmostVictoriousEvent(battleClientApi),
                BattleMissionStateChangedEvent = new BattleMissionStateChangedEvent(battleClientApi),
            };
        }

        /// <summary>
        /// バトル情報の読み込み
        /// </summary>
        /// <param name="battleClientApi"></param>
        /// <returns></returns>
        public IObservable<Unit> InitializeBattleModels(BattleClientApi battleClientApi)
        {
            // Requests the battle info for the BattleId from the scene start parameters and stores
            // it in InfoModel as a side effect. The result is reduced to Unit, so callers read the
            // model from InfoModel.
            return battleClientApi.BattleApiManager.BattleInfoViewRequest(battleClientApi.BattleClientInterface.SceneStartParameters.BattleId).Do(model=>InfoModel = model).AsUnitObservable();
        }

        /// <summary>
        /// Creates a new engine facade on every call, pointed at the configured battle server
        /// endpoint.
        /// </summary>
        public BattleEngineFacade GetBattleEngine()
        {
            // Passes the two flags as fixed literals, so every engine this method creates is
            // configured the same way.
            return new BattleEngineFacade(Global.Environment.BattleServerEndpoint, false, true);
        }

        /// <summary>
        /// バトルマネージャーのプロパティの代入処理
        /// </summary>
        public void SetBattleManagerParamaters()
        {
            // Called before any of the assignments below.
            Global.BattleMng.InitializedConfiguration();
            // ワールドIDは再度この情報を信じて再代入する
            Global.GameData.WorldId = InfoModel.MEventId != null ? InfoModel.MEventId : InfoModel.MWorldId;
            Global.BattleMng.TowerId = InfoModel.MTowerId;
            Global.BattleMng.EventId = InfoModel.MEventId;
            // Replaces any earlier raid record with the raid id and summoner flag taken from this
            // battle's info.
            Global.BattleMng.RaidRecord = new BattleManager.RaidData()
            {
                URaidId = InfoModel.URaidId,
                IsSummoner = InfoModel.IsSummoner
            };
            // Starts the missions as an empty array. LoadQuestData replaces it only when a quest
            // exists and the response is non-null, so this must run before LoadQuestData.
            Global.BattleMng.Result = new BattleManager.ResultData()
            {
                Missions = Array.Empty<QuestMissionViewModel>()
            };
        }

        /// <summary>
        /// クエストの読み込み
        /// </summary>
        public IObservable<Unit> LoadQuestData(BattleApiManager battleApiManager)
        {
            // Battles without a quest id skip the request and still emit one Unit on the main
            // thread, so a chain that follows behaves the same in both cases.
            if (InfoModel.MQuestId == null)
            {
                return Observable.ObserveOnMainThread(Observable.ReturnUnit());
            }

            // Take(1) keeps only the first response, and ObserveOnMainThread runs the write to the
            // global result on the main thread.
            return battleApiManager.QuestRequest(InfoModel.MQuestId.Value)
                .ObserveOnMainThread()
                .Take(1)
                .Do(quests =>
                {
                    if (quests != null)
                    {
                        // Overwrites the empty array that SetBattleManagerParamaters set; a null
                        // response leaves it empty.
                        Global.BattleMng.Result.Missions = quests.Missions.ToArray();
                    }
                })
                .AsUnitObservable();
        }

        /// <summary>
        /// Fetches the user's stamps for tower battles only. Any other mode, or a stamp list that
        /// already has entries, completes at once without a request.
        /// </summary>
        public IObservable<Unit> LoadStamps(BattleClientApi api)
        {
            if (api.BattleMode != BattleModes.TowerBattle)
                return Observable.ReturnUnit();

            // スタンプを設定している場合はスタンプ取得はスキップ
            if (Global.BattleMng.StampList is { Length: > 0 })
                return Observable.ReturnUnit();

            // The task is turned into an observable and observed on the main thread before the
            // global stamp list is replaced with the result.
            return OtogiApiClientCreator.Instance.GetApiClient<UStampsClient>().GetUserStampsAsync(true).ToObservable()
                .ObserveOnMainThread()
                .Do(stamp =>
                {
                    Global.BattleMng.StampList = stamp.Result.ToArray();
                })
                .AsUnitObservable();
        }

        /// <summary>
        /// アセットの読み込み
        /// </summary>
        /// <param name="api"></param>
        public IObservable<Unit> LoadAssets(BattleClientApi api, MasterData masterData, BattleResources resources)
        {
            // Defer builds the load list at subscription time, so each subscription rebuilds it
            // and picks the BGM again. The returned WhenAll waits only on the observables added to
            // the assets list; the other load calls here have their return values discarded and
            // are not awaited.
            return Observable.Defer(() =>
            {
                // ローディング
                List<IObservable<Unit>> assets = new();
                // モンスターのモデルデータの読み込み
                resources.Models.ForEach(id =>
                {
                    // One spine load is added per entry in Models, including repeated ids.
                    assets.Add(Global.ResourceMng.LoadSpine(id).AsUnitObservable());
                });
                // BGM
                if (SceneChanger.Instance.GetPreviousSceneName() == "PVP")
                {
                    // When the previous scene name is "PVP", this fixed track replaces the
                    // background music list entirely.
                    assets.Add(Global.AudioMng.LoadBGM("vt_pvp_battle"));
                    bgmOnStart = "vt_pvp_battle";
                }
                else
                {
                    if (resources.BackgroundMusic.Length > 0)
                    {
                        // The last element becomes the starting track. Every entry in the list is
                        // still loaded, in array order.
                        bgmOnStart = resources.BackgroundMusic[resources.BackgroundMusic.Length - 1];
                        //表記的には逆順で再生するが、master側でデータを降順に格納しているので、ここでは昇順で積み込みしてます
                        resources.BackgroundMusic.ForEach((bgm) =>
                        {
                            assets.Add(Global.AudioMng.LoadBGM(bgm));
                        });
                    }
                    else
                    {
                        // Used when the resource list is empty, so a track is always chosen for
                        // the non-PVP path.
                        assets.Add(Global.AudioMng.LoadBGM("bgm_07"));
                        bgmOnStart = "bgm_07";
                    }
                }
                // The background id is padded to four digits, so an id of 7 gives "0007" and the
                // paths "Bg/Battle/bg_battle_0007_back" and so on.
                var bgId = Global.BattleMng.BattleBackgroundId.ToString("0000");
                // 召喚素材の読み込み
                assets.AddRange(LoadSpiritData(masterData));
                // 背景の読み込み
                assets.Add(Global.ResourceMng.LoadBg($"Bg/Battle/bg_battle_{bgId}_back", "battle_bg_back"));
                assets.Add(Global.ResourceMng.LoadBg($"Bg/Battle/bg_battle_{bgId}_middle", "battle_bg_middle"));
                assets.Add(Global.ResourceMng.LoadBg($"Bg/Battle/bg_battle_{bgId}_front", "battle_bg_front"));
                assets.Add(Global.ResourceMng.LoadEffectAssets("effect/etc/treasure_hunt").AsUnitObservable());
                assets.Add(Global.ResourceMng.LoadEffectAssets("effect/etc/skill_idle").AsUnitObservable());
                assets.Add(Global.ResourceMng.LoadEffectAssets("effect/etc/charge_full").AsUnitObservable());
                assets.Add(Global.ResourceMng.LoadEffectAssets("effect/etc/charge_wait").AsUnitObservable());
                // This one is reduced with AsSingleUnitObservable, unlike the others, which use
                // AsUnitObservable.
                assets.Add(Global.ResourceMng.LoadEffectAssets("effect/summon/summon_etc/guardianship").AsSingleUnitObservable());
                Global.AudioMng.LoadSEFromResources("se_game_26ver5");
                Global.ResourceMng.LoadEffectAssets("effect/etc/reader_skill");
                Global.ResourceMng.LoadEffectAssets("effect/etc/boss_appear");
                Global.ResourceMng.LoadEffectAssets("effect/etc/enemy_appear");
                Global.ResourceMng.LoadEffectAssets("effect/etc/null_dishes");
                Global.ResourceMng.LoadEffectAssets("effect/etc/skill_card");
                Global.ResourceMng.LoadEffectAssets("effect/etc/swich_card");
                Global.ResourceMng.LoadEffectAssets("effect/etc/resurrection");
                Global.ResourceMng.LoadEffectAssets("effect/etc/resist");
                Global.ResourceMng.LoadEffectAssets("effect/etc/enemy_knock_down");
                Global.ResourceMng.LoadEffectAssets("effect/etc/boss_knock_down");
                Global.ResourceMng.LoadEffectAssets("effect/etc/button_full");
                Global.ResourceMng.LoadEffectAssets("effect/etc/push_wait");
                Global.ResourceMng.LoadEffectAssets("effect/etc/button_activate");
                Global.ResourceMng.LoadEffectAssets("effect/skill/se_buff_16");
                // One effect load is started per entry, using the entry's Value as the folder name
                // under effect/skill.
                Global.BattleMng.attackEffectList.ForEach(group =>
                {
                    Global.ResourceMng.LoadEffectAssets("effect/skill/" + group.Value);
                });

                var enemyMonsters = masterData.EnemyMonsters;

                // These six extra effects are loaded only in tower battles.
                if (api.BattleMode == BattleModes.TowerBattle)
                {
                    Global.ResourceMng.LoadEffectAssets("effect/skill/se_debaff_09");
                    Global.ResourceMng.LoadEffectAssets("effect/skill/se_debaff_10");
                    Global.ResourceMng.LoadEffectAssets("effect/skill/se_debaff_11");
                    Global.ResourceMng.LoadEffectAssets("effect/skill/se_debaff_12");
                    Global.ResourceMng.LoadEffectAssets("effect/skill/se_debaff_13");
                    Global.ResourceMng.LoadEffectAssets("effect/skill/se_debaff_14");
                }

                // ドロップ演出効果
                Global.ResourceMng.LoadEffectAssets("effect/etc/rare_drop_2nd");

                // Adds loads only for skill effects that are not already kept, so WhenAll waits on
                // them as well.
                assets.AddRange(GetSkillEffectAssets(masterData));

                // モンスター事前読み込み
                int i = 0;
                // Distinct removes repeated ids, and the filter keeps only ids that do not parse
                // as an integer (for example "12" is skipped). The variable i only receives the
                // parse output.
                resources.Models.Distinct().Where(m => !int.TryParse(m, out i)).ForEach(id =>
                {
                    Global.ResourceMng.LoadSpine(id);
                });

                // 再生時間に依存したボーンアニメーションのロード
                foreach (var monster in enemyMonsters)
                {
                    // These bundles are subscribed here and tied to the api's AutoDisposable
                    // instead of being added to the wait list, so loading can still be running
                    // when the returned observable completes.
                    Global.ResourceMng.LoadEffectAssetsBundle(
                    string.Format("effect/bone/{0}", monster.Value.ModelId)).Subscribe().AddTo(api.AutoDisposable);
                }

                if (api.BattleMode == BattleModes.TowerSpaceMapBattle)
                {
                    if (Global.BattleMng.BattleBackgroundId == 136)
                    {
                        // 魔法陣のエフェクトを表示しているため
                        Global.ResourceMng.LoadEffectAssets("effect/etc/tower_space_magic_circle");
                    }
                }

                // WhenAll emits once after every collected load has emitted and completed; an
                // empty list completes at once.
                return Observable.WhenAll(assets);
            });
        }

        /// <summary>
        /// Gathers effect names from each skill and from each of its effects, skipping null or
        /// empty names. Duplicates are removed, and names already in KeepBattleEffect are left out,
        /// so only missing effects produce a load.
        /// </summary>
        List<IObservable<Unit>> GetSkillEffectAssets(MasterData masterData)
        {
            List<IObservable<Unit>> loads = new List<IObservable<Unit>>();

            // Skillで使用するエフェクト取得処理
            var obj = new List<string>();
            foreach (var skill in masterData.Skills.Values)
            {
                if (!string.IsNullOrEmpty(skill.EffectResourceName))
                {
                    obj.Add(skill.EffectResourceName);
                }
                foreach (var effect in skill.Effects)
                {
                    if (!string.IsNullOrEmpty(effect.SkillEffectResourceName))
                    {
                        obj.Add(effect.SkillEffectResourceName);
                    }
                }
            }

            var skillEffects = obj.Distinct().ToList();


            // エフェクトをロードする
            skillEffects.ForEach(e =>
            {
                // Effects already held in the keep dictionary are not loaded again and add no
                // observable to the list.
                if (!Global.ResourceMng.KeepBattleEffect.ContainsKey(e))
                {
                    var effectPath = string.Format("effect/skill/" + e);
                    var load = Global.ResourceMng.LoadEffectAssets(effectPath)
                    .Select(_ => Unit.Default);
                    loads.Add(load);
                }
            });
            return loads;
        }

        /// <summary>
        /// Produces one awaited spine load per spirit and also starts the cut-in and animation
        /// effect loads, which are keyed by the first four characters of the model id.
        /// </summary>
        List<IObservable<Unit>> LoadSpiritData(MasterData masterData)
        {
            List<IObservable<Unit>> assets = new();
            foreach (var skill in masterData.Spirits)
            {
                // Substring throws ArgumentOutOfRangeException if a ModelId is shorter than four
                // characters.
                var id = skill.Value.ModelId.Substring(0, 4);
                assets.Add(Global.ResourceMng.LoadSpine(skill.Value.ModelId).AsUnitObservable());
                Global.ResourceMng.LoadKeepSummonCutinEffect(id);
                Global.ResourceMng.LoadKeepSummonAnimationEffect(id);
                Global.ResourceMng.LoadSpine(skill.Value.ModelId);
            }
            return assets;
        }

        /// <summary>
        /// ターン情報の制限時間タイマーの取得
        /// </summary>
        /// <param name="api"></param>
        public BattleTurnTimerObject GetTurnTimerObject(BattleClientApi api)
        {
            // Only the two tower modes have a turn timer; every other mode returns null, so
            // callers must check for it.
            if (api.BattleMode != BattleModes.TowerBattle && api.BattleMode != BattleModes.TowerSpaceMapBattle) return null;
            var uiTurnTimer = api.BattleObjectManager.GetTimerGroup().Turn;
            // The shared timer object is reset each time it is fetched.
            uiTurnTimer.Initialized();
            return uiTurnTimer;
        }

        /// <summary>
        /// 攻撃制限時間のタイマーの取得
        /// </summary>
        /// <param name="api"></param>
        public BattleTimeAttackObject GetTimeAttackObject(BattleClientApi api)
        {
            // Returns null unless the engine's feature flags include the time-left clock bit;
            // other bits set alongside it do not matter.
            if ((api.BattleEngine.BattleFeatures & BattleFeatures.ShowBattleTimeLeftClock) != BattleFeatures.ShowBattleTimeLeftClock) return null;
            var uiAttackTimer = api.BattleObjectManager.GetTimerGroup().Attack;
            uiAttackTimer.Initialized(api);
            return uiAttackTimer;
        }

        /// <summary>
        /// バトル中のスタンプリンクの取得と、作り変え
        /// </summary>
        /// <param name="api"></param>
        public BattleStampObject GetStampObject(BattleClientApi api)
        {
            // A null stamp object is returned unchanged. Otherwise it is opened only in tower
            // battles that have at least one stamp, and closed in every other case.
            var stampObject = api.BattleObjectManager.GetBattleStampObject();
            if (stampObject != null)
            {
                if (api.BattleMode == BattleModes.TowerBattle && Global.BattleMng.StampList.Length > 0)
                {
                    stampObject.Open(api);
                }
                else
                {
                    stampObject.Close();
                }
            }
            return stampObject;
        }

        /// <summary>
        /// Does nothing if LoadAssets has not picked a track or the chosen name is empty.
        /// </summary>
        public void PlayFirstWaveBGM()
        {
            if (!string.IsNullOrEmpty(bgmOnStart))
            {
                Global.AudioMng.PlayBGM(bgmOnStart);
            }
        }

        /// <summary>
        /// 存在してているエフェクトのボリュームを、現在のEffectボリューム設定に合わせて変更する
        /// </summary>
        public void SetEffectsVolume()
        {
            // Every kept effect that has an AudioSource gets the current SE volume. Effects
            // without one are skipped.
            var list = Global.ResourceMng.KeepBattleEffect;
            foreach (var kv in list)
            {
                if (kv.Value.GetComponent<AudioSource>())
                {
                    kv.Value.GetComponent<AudioSource>().volume = AudioManager.Instance.SE.volume;
                }
            }
        }

        /// <summary>
        /// バストショットの事前読み込み処理
        /// </summary>
        /// <param name="api"></param>
        /// <param name="masterData"></param>
        /// <returns></returns>
        public IObservable<Unit> LoadCharactersBustshots(BattleClientApi api, MasterData masterData)
        {
            // Players are sorted by Position so the id array follows slot order. int.Parse throws
            // FormatException if a BaseModelId is not numeric.
            var ids = masterData.PlayerMonsters.Values
                .OrderBy(data => data.Position.Value)
                .Select(monster => int.Parse(monster.BaseModelId)).ToArray();
            return api.BattleSpriteManager.LoadBustshot(ids);
        }
    }
}
