/*
 * Holds the shared state of a battle client: BattleClientApi gathers the managers, the engine
 * facade, battle settings and callbacks that can be set from outside. EventContext buffers event
 * models from the battle engine. One-off events keep only their latest model in a single property,
 * while events that can come many times collect in queues or lists. BattleClientEventApi holds one
 * event object per kind of battle event and is reachable through BattleClientApi.EventApi. The
 * only logic here is GetModelId, which picks the model to show for a monster, and the EventContext
 * constructor, which creates every buffer collection.
 */
using Lanvinex.BattleEngine.Api;
using Lanvinex.BattleEngine.Models;
using UniRx;
using Lanvinex.BattleEngine;
using Otogi.Battle.EventHandles;
using Otogi.Battle.Managements;
using System;
using System.Collections.Generic;

namespace Otogi.Battle
{
    /// <summary>
    /// バトルメインクラス
    /// </summary>
    public class BattleClientApi
    {
        /// <summary>
        /// バトルクライアントの状態
        /// </summary>
        public BattleClient.Status CurrentStatus { get; set; }

        /// <summary>
        /// UniRx container for subscriptions; disposing it disposes every IDisposable added to it,
        /// so subscriptions tied to the battle's lifetime belong here.
        /// </summary>
        public CompositeDisposable AutoDisposable { get; set; }

        /// <summary>
        /// モンスター管理クラス
        /// </summary>
        public BattleMonsterManager BattleMonsterManager { get; set; }

        /// <summary>
        /// バトル配置オブジェクト管理
        /// </summary>
        public BattleObjectManager BattleObjectManager { get; set; }

        /// <summary>
        /// バトルスプライト管理
        /// </summary>
        public BattleSpriteManager BattleSpriteManager { get; set; }

        public BattleClientInterface BattleClientInterface { get; set; }
        /// <summary>
        /// GetModelId reads the party leader through this facade whenever a monster has its own
        /// ModelId, so it must be set before such a call.
        /// </summary>
        public BattleEngineFacade BattleEngine { get; set; }
        public BattleUserInfoManager BattleUserInfoManager { get; set; }

        public BattleApiManager BattleApiManager { get; set; }

        public BattleWindowManager BattleWindowManager { get; set; }

        public BattleAnimationManager BattleAnimationManager { get; set; }
        public BattleEffectManager BattleEffectManager { get; set; }
        public BattleDamageManager BattleDamageManager { get; set; }
        public BattleMonsterStatusManager BattleMonsterStatusManager { get; set; }
        public BattleOrbManager BattleOrbManager { get; set; }
        public BattleSpiritManager BattleSpiritManager { get; set; }
        public BattleAuraManager BattleAuraManager { get; set; }
        public BattleSkillCardManager BattleSkillCardManager { get; set; }
        public BattleItemManager BattleItemManager { get; set; }
        public BattleConfigurationManager BattleConfigurationManager { get; set; }

        public BattleChainSkillManager BattleChainSkillManager { get; set; }

        public BattleSkillNameManager BattleSkillNameManager { get; set; }
        public BattleDropManager BattleDropManager { get; set; }
        public BattleParticipantManager BattleParticipantManager { get; set; }
        public BattleAttackFailedManager BattleAttackFailedManager { get; set; }

        /// <summary>
        /// Engine state object kept beside the facade; nothing in this class reads it.
        /// </summary>
        public BattleEngineState BattleState { get; set; }

        /// <summary>
        /// バトルのAPIをラップしたもの
        /// </summary>
        public ApiFacade ApiFacade { get; set; }

        /// <summary>
        /// Event objects grouped in BattleClientEventApi, declared at the end of this file.
        /// </summary>
        public BattleClientEventApi EventApi { get; set; }

        /// <summary>
        /// APアイテムを使用する処理を外部から指定できるため、
        /// Action型のメソッドを外からセットできるようにする。
        /// </summary>
        public Action<int> UseApItem { get; set; }

        /// <summary>
        /// ウェーブの遷移演出。
        /// </summary>
        public Action EndWaveTransition { get; set; }

        /// <summary>
        /// ターンの区切りの遷移。
        /// </summary>
        public Action EndTurnTransition { get; set; }

        /// <summary>
        /// ログ取得関数
        /// </summary>
        public Func<string> GetTraceLog { get; set; }

        public BattleModes BattleMode { get; set; }
        /// <summary>
        /// GetModelId uses this to pick the battlefield side: Half selects Right, and every other
        /// value selects Left.
        /// </summary>
        public BattleSizes BattleSize { get; set; }

        public AiModes AiMode { get; set; }

        public int BattleId { get; set; }
        public bool ShowDebugTime { get; set; }

        public int BattleSpeed { get; set; }

        public bool Reconnection { get; set; }

        /// <summary>
        /// Plain flag that defaults to false; this class never reads or writes it.
        /// </summary>
        public bool BattleEndedInProcess { get; set; }

        /// <summary>
        /// スコアアタックとかミッションモードで記録されるダメージの値
        /// </summary>
        public long? RecordedDamage { get; set; }

        public EventProcessor EventProcessor { get; set; }

        public MasterData MasterData { get; set; }

        /// <summary>
        /// Resolves the model id for a monster in three cases. A null ModelId falls back to the
        /// monster's reference data. "-1" borrows the party leader's model. Any other value is
        /// returned unchanged. For example, ModelId "-1" in a Half battle looks up the Right-side
        /// leader and returns its ModelId, or its BaseModelId if that is null.
        /// </summary>
        public string GetModelId(MonsterState monsterState)
        {
            // This path returns before any leader lookup, so it works even when BattleEngine is
            // not set.
            if (monsterState.ModelId == null)
            {
                return monsterState.MonsterRef.ModelId;
            }

            // Example: a Half battle reads the leader on the Right side; any other BattleSize
            // value reads the Left side.
            var side = BattleSize == BattleSizes.Half
                ? BattlefieldSide.Right
                : BattlefieldSide.Left;
            // The leader is fetched before the "-1" test, so even a plain ModelId needs a working
            // BattleEngine.Api.Party.
            var leader = BattleEngine.Api.Party.GetPartyLeader(side);
            // "-1" is compared as a string and means show the leader's model instead of one of the
            // monster's own.
            if (monsterState.ModelId == "-1")
            {
                // The leader's own ModelId wins; BaseModelId is used only when ModelId is null.
                return leader.ModelId ?? leader.BaseModelId;
            }

            // Any other string, the empty string included, is returned as is.
            return monsterState.ModelId;
        }
    }

    /// <summary>
    /// Per-batch buffer for event models. Single-valued properties hold the last model of a one-off
    /// event and stay null until set. Queues keep arrival order for events meant to be consumed one
    /// by one. Lists collect events that are handled as a group.
    /// </summary>
    public class EventContext
    {
        /// <summary>
        /// 演出の停止カウント
        /// </summary>
        public int FreezeCount { get; set; }

        /// <summary>
        /// バトルスタート
        /// </summary>
        public BattleStartedEvent.Model StartedArgs { get; set; }

        /// <summary>
        /// バトルエンド
        /// </summary>
        public BattleEndedEvent.Model EndedArgs { get; set; }

        /// <summary>
        /// プレイヤー死亡判定の演出開始
        /// </summary>
        public BattlePlayerAlmostDefeatedEvent.Model AlmostDefeatedArgs { get; set; }

        /// <summary>
        /// ウェーブ開始
        /// </summary>
        public BattleWaveStartedEvent.Model WaveStartrdArgs { get; set; }

        /// <summary>
        /// ウェーブ終了
        /// </summary>
        public BattleWaveEndedEvent.Model WaveEndedArgs { get; set; }

        /// <summary>
        /// ターン開始
        /// </summary>
        public BattleTurnStartedEvent.Model TurnStartedArgs { get; set; }

        /// <summary>
        /// チェインスキル成功イベント
        /// </summary>
        public BattleChainSkillUsedEvent.Model ChainSkillUsedArgs { get; set; }

        /// <summary>
        /// APアイテム使用イベント
        /// </summary>
        public BattleApItemUsedEvent.Model ApItemUsedArgs { get; set; }

        /// <summary>
        /// 特殊行動(モンスター召喚)イベント
        /// </summary>
        public BattleSpecialActionMonsterSummonedEvent.Model MonsterSummonedArgs { get; set; }

        /// <summary>
        /// 遷移フェーズ変更
        /// </summary>
        public BattlePhaseChangedEvent.Model PhaseChangedArgs { get; set; }

        /// <summary>
        /// 見た目変更
        /// </summary>
        public BattleModelChangedEvent.Model ModelChangedArgs { get; set; }

        /// <summary>
        /// 属性変更
        /// </summary>
        public BattleAttributeChangedEvent.Model AttributeChangedArgs { get; set; }

        /// <summary>
        /// モンスター・パーツの破壊イベント
        /// </summary>
        public BattleMonsterPartDestroyedEvent.Model MonsterPartDestroyedArgs { get; set; }

        /// <summary>
        /// ファイニッシュ封印で自身にシールドを張ったイベント
        /// </summary>
        public BattleFinishingMoveShieldEvent.Model FinishingMoveShieldArgs { get; set; }

        /// <summary>
        /// 特定フェーズ変更(ステルス・壊れた狂気発生)
        /// </summary>
        public SpecialPhaseChangedEvent.Model SpecialPhaseChangedArgs { get; set; }

        /// <summary>
        /// 同期イベント
        /// </summary>
        public BattleSynchronizedEvent.Model SynchronizedArgs { get; set; }

        /// <summary>
        /// 与ダメージ
        /// </summary>
        public Queue<BattleAttackEvent.Model> AttackArgs { get; set; }

        /// <summary>
        /// 速度差による攻撃失敗
        /// </summary>
        public Queue<BattleAttackFailedEvent.Model> AttackFailedArgs { get; set; }

        /// <summary>
        /// スキル
        /// </summary>
        public Queue<BattleSkillEvent.Model> SkillArgs { get; set; }

        /// <summary>
        /// バトル狂乱状態変更イベント
        /// </summary>
        public Queue<BattleEnragedModeStateChangedEvent.Model> EnragedModeStateChangedArgs { get; set; }

        /// <summary>
        /// 出現
        /// </summary>
        public List<BattleSpawnedEvent.Model> SpawnArgs { get; set; }

        /// <summary>
        /// 死亡からの蘇生
        /// </summary>
        public List<BattleCheatedDeathEvent.Model> CheatedDeathArgs { get; set; }

        /// <summary>
        /// 形態変化
        /// </summary>
        public List<BattleSkillMutationChangedEvent.Model> MutationChangedArgs { get; set; }

        /// <summary>
        /// バフ・デバフ効果汎用
        /// </summary>
        public List<BattleAuraEndedEvent.Model> AuraEndedArgs { get; set; }

        /// <summary>
        /// ディレイ
        /// </summary>
        public List<BattleDelayedEvent.Model> DelayedArgs { get; set; }

        /// <summary>
        /// 大破演出フラグ
        /// </summary>
        public List<BattleMonsterExplodedEvent.Model> MonsterExplodedArgs { get; set; }

        /// <summary>
        /// 体力0で戦闘不能
        /// </summary>
        public List<BattleCageEvent.Model> CageArgs { get; set; }

        /// <summary>
        /// アイテムドロップ
        /// </summary>
        public List<BattleDroppedEvent.Model> DroppedArgs { get; set; }

        /// <summary>
        /// パーティ変動
        /// </summary>
        public List<BattleParticipantEvent.Model> ParticipantArgs { get; set; }

        /// <summary>
        /// 共有HPモンスターHP変動
        /// </summary>
        public Queue<BattleSharedHPMonsterHpChangedEvent.Model> SharedHPArgs { get; set; }

        /// <summary>
        /// Single model without a buffer collection; the constructor does not set it, so it stays
        /// null until assigned.
        /// </summary>
        public BattleAlmostVictoriousEvent.Model AlmostVictoriousArguments { get; set; }

        /// <summary>
        /// 汎用ミッション状態変更
        /// </summary>
        public List<BattleMissionStateChangedEvent.Model> MissionStateChanged { get; set; }

        /// <summary>
        /// バトル中の通信断が発生した場合はこの値がtrueになる。
        /// </summary>
        public bool ConnectionDropped { get; set; }

        /// <summary>
        /// Creates every Queue and List property so handlers can Enqueue or Add right away without
        /// null checks. Single-event properties stay null, FreezeCount stays 0 and
        /// ConnectionDropped stays false. A new EventContext therefore starts with empty buffers
        /// and no carried-over models.
        /// </summary>
        public EventContext()
        {
            SpawnArgs = new List<BattleSpawnedEvent.Model>();
            AttackArgs = new Queue<BattleAttackEvent.Model>();
            AttackFailedArgs = new Queue<BattleAttackFailedEvent.Model>();
            SkillArgs = new Queue<BattleSkillEvent.Model>();
            CheatedDeathArgs = new List<BattleCheatedDeathEvent.Model>();
            MutationChangedArgs = new List<BattleSkillMutationChangedEvent.Model>();
            AuraEndedArgs = new List<BattleAuraEndedEvent.Model>();
            DelayedArgs = new List<BattleDelayedEvent.Model>();
            MonsterExplodedArgs = new List<BattleMonsterExplodedEvent.Model>();
            CageArgs = new List<BattleCageEvent.Model>();
            DroppedArgs = new List<BattleDroppedEvent.Model>();
            ParticipantArgs = new List<BattleParticipantEvent.Model>();
            EnragedModeStateChangedArgs = new Queue<BattleEnragedModeStateChangedEvent.Model>();
            SharedHPArgs = new Queue<BattleSharedHPMonsterHpChangedEvent.Model>();
            // A list like the others, though its name does not end in Args as theirs do.
            MissionStateChanged = new List<BattleMissionStateChangedEvent.Model>();
        }
    }

    /// <summary>
    /// Holds one event object per kind of battle event. Every property starts as null, since this
    /// class has no constructor, and stays null until it is assigned from outside. The event model
    /// types buffered in EventContext are nested in these same event classes.
    /// </summary>
    public class BattleClientEventApi
    {
        /// <summary>
        /// バトル開始
        /// </summary>
        public BattleStartedEvent BattleStartedEvent { get; set; }
        /// <summary>
        /// バトル終了
        /// </summary>
        public BattleEndedEvent BattleEndedEvent { get; set; }

        /// <summary>
        /// スポーン
        /// </summary>
        public BattleSpawnedEvent BattleSpawnedEvent { get; set; }

        /// <summary>
        /// ウェーブ開始
        /// </summary>
        public BattleWaveStartedEvent BattleWaveStartedEvent { get; set; }

        /// <summary>
        /// ウェーブ終了
        /// </summary>
        public BattleWaveEndedEvent BattleWaveEndedEvent { get; set; }

        /// <summary>
        /// プレイヤー死亡判定演出開始
        /// </summary>
        public BattlePlayerAlmostDefeatedEvent BattlePlayerAlmostDefeatedEvent { get; set; }

        /// <summary>
        /// ターン開始
        /// </summary>
        public BattleTurnStartedEvent BattleTurnStartedEvent { get; set; }

        /// <summary>
        /// 攻撃
        /// </summary>
        public BattleAttackEvent BattleAttackeEvent { get; set; }

        /// <summary>
        /// 速度差による攻撃失敗
        /// </summary>
        public BattleAttackFailedEvent BattleAttackFailedEvent { get; set; }

        /// <summary>
        /// スキル
        /// </summary>
        public BattleSkillEvent BattleSkillEvent { get; set; }

        /// <summary>
        /// チェインスキル使用
        /// </summary>
        public BattleChainSkillUsedEvent BattleChainSkillUsedEvent { get; set; }

        /// <summary>
        /// 死亡からの蘇生
        /// </summary>
        public BattleCheatedDeathEvent BattleCheatedDeathEvent { get; set; }

        /// <summary>
        /// アイテム使用
        /// </summary>
        public BattleApItemUsedEvent BattleApItemUsedEvent { get; set; }

        /// <summary>
        /// 特殊行動のモンスター召喚
        /// </summary>
        public BattleSpecialActionMonsterSummonedEvent BattleSpecialActionMonsterSummonedEvent { get; set; }

        /// <summary>
        /// 形態変化
        /// </summary>
        public BattleSkillMutationChangedEvent BattleSkillMutationChangedEvent { get; set; }

        /// <summary>
        /// バフ・デバフ発動終了
        /// </summary>
        public BattleAuraEndedEvent BattleAuraEndedEvent { get; set; }

        /// <summary>
        /// フェーズ変更
        /// </summary>
        public BattlePhaseChangedEvent BattlePhaseChangedEvent { get; set; }

        /// <summary>
        /// ディレイ
        /// </summary>
        public BattleDelayedEvent BattleDelayedEvent { get; set; }

        /// <summary>
        /// モンスター見た目変更
        /// </summary>
        public BattleModelChangedEvent BattleModelChangedEvent { get; set; }

        /// <summary>
        /// モンスター属性変更
        /// </summary>
        public BattleAttributeChangedEvent BattleAttributeChangedEvent { get; set; }

        /// <summary>
        /// 自爆
        /// </summary>
        public BattleMonsterExplodedEvent BattleMonsterExplodedEvent { get; set; }

        /// <summary>
        /// モンスター部位破壊イベント
        /// </summary>
        public BattleMonsterPartDestroyedEvent BattleMonsterPartDestroyedEvent { get; set; }

        /// <summary>
        /// ファイニッシュムーブ封印のシールドイベント
        /// </summary>
        public BattleFinishingMoveShieldEvent BattleFinishingMoveShieldEvent { get; set; }

        /// <summary>
        /// 戦闘不能
        /// </summary>
        public BattleCageEvent BattleCageEvent { get; set; }

        /// <summary>
        /// 特定フェーズ変更(ステルス・壊れた狂気発生)
        /// </summary>
        public SpecialPhaseChangedEvent SpecialPhaseChangedEvent { get; set; }

        /// <summary>
        /// アイテムドロップ
        /// </summary>
        public BattleDroppedEvent BattleDroppedEvent { get; set; }

        /// <summary>
        /// パーティ変動
        /// </summary>
        public BattleParticipantEvent BattleParticipantEvent { get; set; }

        /// <summary>
        /// 同期イベント
        /// </summary>
        public BattleSynchronizedEvent BattleSynchronizedEvent { get; set; }

        /// <summary>
        /// バトル狂乱状態変更
        /// </summary>
        public BattleEnragedModeStateChangedEvent BattleEnragedModeStateChangedEvent { get; set; }

        /// <summary>
        /// チェインスキル使用失敗
        /// </summary>
        public BattleChainSkillFailedEvent BattleChainSkillFailedEvent { get; set; }

        /// <summary>
        /// 共有HPモンスターHP変動
        /// </summary>
        public BattleSharedHPMonsterHpChangedEvent BattleSharedHPMonsterHpChangedEvent { get; set; }

        /// <summary>
        /// 一定行動以内で逆転困難判定
        /// </summary>
        public BattleAlmostVictoriousEvent BattleAlmostVictoriousEvent { get; set; }

        /// <summary>
        /// 汎用ミッション状態変更イベント
        /// </summary>
        public BattleMissionStateChangedEvent BattleMissionStateChangedEvent { get; set; }
    }
}
