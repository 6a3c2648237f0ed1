/*
 * Publishes battle, network and presentation notifications from the battle engine to outside
 * subscribers through a flat set of public events. Code inside the assembly calls the internal
 * Raise methods. Each one either forwards an event-args object it was handed or builds a new one
 * from loose arguments, then invokes the matching event synchronously. Most Raise methods pass the
 * engine facade given at construction as the sender, so handlers can reach the engine through that
 * argument. Every event starts with an empty delegate, so raising one with no subscribers does
 * nothing instead of throwing. No state is kept besides that engine reference.
 */
using Lanvinex.BattleEngine.Events;
using Lanvinex.BattleEngine.Events.SpecialAction;
using Lanvinex.BattleEngine.Models;
using SkillEffectTypes = Lanvinex.BattleEngine.Models.SkillEffectTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanvinex.BattleEngine
{
    /// <summary>
    /// Declares events and their raisers and nothing more: it does not filter, queue or reorder
    /// notifications, so handlers see events in exactly the order the engine calls the Raise
    /// methods.
    /// </summary>
    public class BattleEngineEventsFacade
    {
        /// <summary>
        /// Engine instance used as the sender by most Raise methods. It is assigned once in the
        /// constructor and is not checked for null there.
        /// </summary>
        private BattleEngineFacade battleEngine;

        /// <summary>
        /// The "= delegate { }" initializer adds an anonymous handler that no outside code holds a
        /// reference to, so it can never be unsubscribed. The events can therefore be invoked
        /// directly, with no null check, even after every external handler has been removed.
        /// Outside code can only add or remove handlers, because all Raise methods are internal.
        /// </summary>
        public event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged = delegate { };
        public event EventHandler<InitializedEventArgs> Initialized = delegate { };
        public event EventHandler<EventArgs> DataReceived = delegate { };
        public event EventHandler<EventArgs> Connected = delegate { };
        public event EventHandler<EventArgs> Disconnected = delegate { };
        public event EventHandler<EventArgs> ConnectionDropped = delegate { };
        public event EventHandler<EventArgs> Reconnecting = delegate { };
        public event EventHandler<EventArgs> ReconnectFailed = delegate { };

        /// <summary>
        /// Battle lifecycle events. RaiseBeforeBattleStart, RaiseBattleStarted and RaiseBattleEnded
        /// each build a fresh args object whose fields come straight from their parameters.
        /// </summary>
        public event EventHandler<BeforeBattleStartEventArgs> BeforeBattleStart = delegate { };
        public event EventHandler<BattleStartedEventArgs> BattleStarted = delegate { };
        public event EventHandler<BattleEndedEventArgs> BattleEnded = delegate { };

        /// <summary>
        /// WaveStarted and WaveEnded share WaveEventArgs. Only the start raiser fills in the
        /// background music URI.
        /// </summary>
        public event EventHandler<WaveEventArgs> WaveStarted = delegate { };
        public event EventHandler<WaveEventArgs> WaveEnded = delegate { };
        public event EventHandler<EventArgs> TurnEnded = delegate { };
        public event EventHandler<EventArgs> TurnStarted = delegate { };
        public event EventHandler<MonsterSpawnedEventArgs> MonsterSpawned = delegate { };
        public event EventHandler<EventArgs> PlayerAlmostDefeated = delegate { };
        public event EventHandler<EventArgs> PlayerAlmostVictorious = delegate { };
        public event EventHandler<MonsterAttackEventArgs> MonsterAttacked = delegate { };
        public event EventHandler<MonsterDelayedDamageEventArgs> MonsterDelayedDamage = delegate { };
        public event EventHandler<MonsterDelayedHealingEventArgs> MonsterDelayedHealing = delegate { };
        public event EventHandler<MonsterDelayedCooltimeModifiedEventArgs> MonsterDelayedCooltimeModified = delegate { };
        public event EventHandler<MonsterAttackFailedEventArgs> MonsterAttackFailed = delegate { };

        /// <summary>
        /// MonsterDied has two raisers: one forwards a ready MonsterEventArgs, the other wraps a
        /// bare MonsterState.
        /// </summary>
        public event EventHandler<MonsterEventArgs> MonsterDied = delegate { };
        public event EventHandler<MonsterCheatedDeathEventArgs> MonsterCheatedDeath = delegate { };

        public event EventHandler<MonsterLootDroppedEventArgs> MonsterLootDropped = delegate { };
        public event EventHandler<MonsterModelChangedEventArgs> MonsterModelChanged = delegate { };
        public event EventHandler<MonsterPartDestroyedEventArgs> MonsterPartDestroyed = delegate { };
        public event EventHandler<MonsterStageTransitioned> MonsterStageTransitioned = delegate { };
        public event EventHandler<MonsterAttributeChangedEventArgs> MonsterAttributeChanged = delegate { };
        public event EventHandler<MonsterExplodedEventArgs> MonsterExploded = delegate { };
        public event EventHandler<SharedHpMonsterHpChangedEventArgs> SharedHpMonsterHpChanged = delegate { };

        public event EventHandler<ExperienceGainedEventArgs> ExperienceGained = delegate { };

        /// <summary>
        /// SkillReady forwards an args object built by the caller, while SkillEnqueued gets a
        /// SkillEventArgs built here from a monster and a skill.
        /// </summary>
        public event EventHandler<SkillEventArgs> SkillReady = delegate { };
        public event EventHandler<SkillEventArgs> SkillEnqueued = delegate { };
        public event EventHandler<SkillMutationChangedEventArgs> SkillMutationChanged = delegate { };
        public event EventHandler<AuraEndedEventArgs> AuraEnded = delegate { };
        public event EventHandler<MonsterSkillUsedEventArgs> SkillUsed = delegate { };

        public event EventHandler<ItemUsedEventArgs> ItemUsed = delegate { };
        public event EventHandler<EventArgs> ApItemUsed = delegate { };

        /// <summary>
        /// ChainSkillReady, ChainSkillFailed and ChainSkillEnqueued carry no data and are raised
        /// with EventArgs.Empty. Only ChainSkillUsed carries a payload, which the caller builds.
        /// </summary>
        public event EventHandler<EventArgs> ChainSkillReady = delegate { };
        public event EventHandler<ChainUsedEventArgs> ChainSkillUsed = delegate { };
        public event EventHandler<EventArgs> ChainSkillFailed = delegate { };
        public event EventHandler<EventArgs> ChainSkillEnqueued = delegate { };

        /// <summary>
        /// Multiplayer and network notifications. Synchronized, ParticipantsUpdated,
        /// ParticipantsSentStamps and NetworkError build their args here from the raw values passed
        /// in.
        /// </summary>
        public event EventHandler<SynchronizedEventArgs> Synchronized = delegate { };
        public event EventHandler<ParticipantsJoinedEventArgs> ParticipantsUpdated = delegate { };
        public event EventHandler<ParticipantsSentStampsEventArgs> ParticipantsSentStamps = delegate { };
        public event EventHandler<NetworkErrorEventArgs> NetworkError = delegate { };
        public event EventHandler<EventArgs> NetworkBeforeConnect = delegate { };
        public event EventHandler<EventArgs> NetworkConnectionSlow = delegate { };
        public event EventHandler<EventArgs> NetworkConnectionRecovered = delegate { };

        /// <summary>
        /// Phase events. PhaseChanged and SpecialPhaseChanged each carry the new phase value, and
        /// SpecialSkillTurnLeftChanged carries no data.
        /// </summary>
        public event EventHandler<PhaseChangedEventArgs> PhaseChanged = delegate { };
        public event EventHandler<SpecialPhaseChangedEventArgs> SpecialPhaseChanged = delegate { };
        public event EventHandler<EventArgs> SpecialSkillTurnLeftChanged = delegate { };
        public event EventHandler<SpecialActionMonsterSummonedEventArgs> SpecialActionMonsterSummoned = delegate { };
        public event EventHandler<SpecialActionEventArgs> SpecialActionFinishingMoveShieldApplied = delegate { };
        public event EventHandler<MonsterEventArgs> SpecialActionFinishingMoveShieldEnded = delegate { };
        public event EventHandler<MonsterEventArgs> SpecialActionFinishingMoveShieldBroken = delegate { };
        public event EventHandler<SpecialActionCageAppliedEventArgs> SpecialActionCageApplied = delegate { };
        public event EventHandler<MonsterEventArgs> SpecialActionCageBroken = delegate { };
        public event EventHandler<EventArgs> UpdateEnd = delegate { };

        public event EventHandler<TimeFrozenEventArgs> TimeFrozen = delegate { };
        public event EventHandler<EventArgs> TimeUnfrozen = delegate { };

        public event EventHandler<MissionEventArgs> MissionCompleted = delegate { };
        public event EventHandler<MissionEventArgs> MissionFailed = delegate { };

        public event EventHandler<SpecialActionEnragedModeEventArgs> SpecialActionEnragedModeStateChanged = delegate { };

        /// <summary>
        /// Internal, so only code in this assembly can create the facade and bind it to an engine.
        /// The engine argument is stored exactly as given.
        /// </summary>
        internal BattleEngineEventsFacade(BattleEngineFacade battleEngine) => this.battleEngine = battleEngine;

        /// <summary>
        /// Handlers run synchronously on the calling thread, in subscription order. If one throws,
        /// the exception reaches the caller of this method and the remaining handlers are skipped.
        /// The same applies to every Raise method below, because each one invokes its event
        /// delegate directly.
        /// </summary>
        internal void RaisePlayerAlmostDefeated(EventArgs args) => PlayerAlmostDefeated(battleEngine, args);

        internal void RaiseMonsterSpawned(MonsterSpawnedEventArgs args) => MonsterSpawned(battleEngine, args);

        internal void RaiseMonsterAttacked(MonsterAttackEventArgs args) => MonsterAttacked(battleEngine, args);

        /// <summary>
        /// Parameterless raisers such as this one pass the shared EventArgs.Empty instance instead
        /// of allocating a new args object on each call.
        /// </summary>
        internal void RaiseDataReceived() => DataReceived(battleEngine, EventArgs.Empty);

        internal void RaiseConnected() => Connected(battleEngine, EventArgs.Empty);

        internal void RaiseDisconnected() => Disconnected(battleEngine, EventArgs.Empty);

        internal void RaiseConnectionDropped() => ConnectionDropped(battleEngine, EventArgs.Empty);

        internal void RaiseReconnecting() => Reconnecting(battleEngine, EventArgs.Empty);

        internal void RaiseReconnectFailed() => ReconnectFailed(battleEngine, EventArgs.Empty);

        internal void RaiseMonsterDelayedDamage(MonsterDelayedDamageEventArgs args) => MonsterDelayedDamage(battleEngine, args);

        internal void RaiseMonsterDelayedHealing(MonsterDelayedHealingEventArgs args) => MonsterDelayedHealing(battleEngine, args);

        internal void RaiseMonsterDelayedCooltimeModified(MonsterDelayedCooltimeModifiedEventArgs args) => MonsterDelayedCooltimeModified(battleEngine, args);

        internal void RaiseMonsterAttackFailed(MonsterAttackFailedEventArgs args) => MonsterAttackFailed(battleEngine, args);

        internal void RaiseMonsterDied(MonsterEventArgs args) => MonsterDied(battleEngine, args);

        internal void RaiseMonsterLootDropped(MonsterLootDroppedEventArgs args) => MonsterLootDropped(battleEngine, args);

        internal void RaiseExperienceGained(ExperienceGainedEventArgs args) => ExperienceGained(battleEngine, args);

        internal void RaiseSkillReady(SkillEventArgs args) => SkillReady(battleEngine, args);

        /// <summary>
        /// Builds a new SkillMutationChangedEventArgs on each call. It pairs the monster with the
        /// array of changed skills, so one event can report several skills together.
        /// </summary>
        internal void RaiseSkillMutationChanged(MonsterState monster, SkillState[] changedSkills) => SkillMutationChanged(battleEngine, new SkillMutationChangedEventArgs()
        {
            Monster = monster,
            Skills = changedSkills
        });

        /// <summary>
        /// Single-skill convenience overload. It wraps the skill in a one-element array and calls
        /// the array overload, so handlers always receive an array whichever overload the engine
        /// used.
        /// </summary>
        internal void RaiseSkillMutationChanged(MonsterState monster, SkillState changedSkill) => RaiseSkillMutationChanged(monster, new SkillState[] { changedSkill });

        /// <summary>
        /// Works like the single-skill mutation overload. One aura becomes a one-element EndedAuras
        /// array before the array overload raises AuraEnded.
        /// </summary>
        internal void RaiseAuraEnded(MonsterState monster, AuraState aura) => RaiseAuraEnded(monster, new AuraState[] { aura });

        internal void RaiseAuraEnded(MonsterState monster, AuraState[] auras) => AuraEnded(battleEngine, new AuraEndedEventArgs()
        {
            Monster = monster,
            EndedAuras = auras
        });

        internal void RaiseSkillUsed(MonsterSkillUsedEventArgs args) => SkillUsed(battleEngine, args);

        internal void RaiseItemUsed(ItemUsedEventArgs args) => ItemUsed(battleEngine, args);

        internal void RaiseChainSkillReady() => ChainSkillReady(battleEngine, EventArgs.Empty);

        internal void RaiseChainSkillUsed(ChainUsedEventArgs args) => ChainSkillUsed(battleEngine, args);

        internal void RaiseChainSkillFailed() => ChainSkillFailed(battleEngine, EventArgs.Empty);

        /// <summary>
        /// ToArray materializes the sequence when the event is raised. A lazy query passed in is
        /// therefore evaluated once, here, and handlers receive a fixed array. A null sequence
        /// makes ToArray throw ArgumentNullException before any handler runs.
        /// </summary>
        internal void RaiseSharedHpMonsterHpChanged(IEnumerable<MonsterState> sharedHpChangedMonsters) => SharedHpMonsterHpChanged(this, new SharedHpMonsterHpChangedEventArgs()
        {
            Monsters = sharedHpChangedMonsters.ToArray()
        });

        internal void RaiseMonsterCheatedDeath(MonsterCheatedDeathEventArgs args) => MonsterCheatedDeath(battleEngine, args);

        internal void RaiseApItemUsed() => ApItemUsed(battleEngine, EventArgs.Empty);

        /// <summary>
        /// The single exception passed in is stored in the args' Exceptions property. No handler
        /// sees more than that one exception per raise.
        /// </summary>
        internal void RaiseNetworkError(Exception error) => NetworkError(battleEngine, new NetworkErrorEventArgs() { Exceptions = error });

        /// <summary>
        /// Both dictionaries are keyed by MonsterState. The first maps each monster to
        /// per-participant damage, and the second maps it to the skill effect types applied to it.
        /// Neither dictionary is filtered or checked here.
        /// </summary>
        internal void RaiseSynchronized(
            Dictionary<MonsterState, ParticipantDamage[]> participantsDamage,
              Dictionary<MonsterState, SkillEffectTypes[]> appliedEffects) =>
            Synchronized(battleEngine, new SynchronizedEventArgs()
            {
                ParticipantsDamage = participantsDamage,
                AppliedEffects = appliedEffects
            });

        internal void RaiseNetworkBeforeConnect() => NetworkBeforeConnect(battleEngine, EventArgs.Empty);

        /// <summary>
        /// Passes the array of WaveView entries to handlers before the battle starts. A null array
        /// is not rejected here.
        /// </summary>
        internal void RaiseBeforeBattleStart(WaveView[] wavesInfo) => BeforeBattleStart(battleEngine, new BeforeBattleStartEventArgs()
        {
            WavesInfo = wavesInfo
        });

        /// <summary>
        /// Bundles the human skills, both party leader skills, the spirit passive skill, food, the
        /// dropped loot box types and the dropped money into one BattleStartedEventArgs. Each
        /// parameter goes to the property of the same name.
        /// </summary>
        internal void RaiseBattleStarted(Skill[] humanSkills, Skill leftPartyLeaderSkill, Skill rightPartyLeaderSkill, Skill spiritPassiveSkill, Food food, BoxType[] droppedLoot, int droppedMoney) => BattleStarted(battleEngine, new BattleStartedEventArgs()
        {
            HumanSkills = humanSkills,
            LeftPartyLeaderSkill = leftPartyLeaderSkill,
            RightPartyLeaderSkill = rightPartyLeaderSkill,
            SpiritPassiveSkill = spiritPassiveSkill,
            Food = food,
            DroppedLoot = droppedLoot,
            DroppedMoney = droppedMoney
        });

        /// <summary>
        /// Both the wave index and the music URI come from the caller. No range or null check is
        /// done, so the values reach handlers exactly as given.
        /// </summary>
        internal void RaiseWaveStarted(int waveIndex, string backgroundMusicUri) => WaveStarted(battleEngine, new WaveEventArgs()
        {
            WaveIndex = waveIndex,
            BackgroundMusicUri = backgroundMusicUri
        });

        internal void RaiseTurnStarted() => TurnStarted(battleEngine, EventArgs.Empty);

        internal void RaiseTurnEnded() => TurnEnded(battleEngine, EventArgs.Empty);

        /// <summary>
        /// Wraps a bare MonsterState in a new MonsterEventArgs. Handlers cannot tell which
        /// MonsterDied overload produced the event.
        /// </summary>
        internal void RaiseMonsterDied(MonsterState enemy) => MonsterDied(battleEngine, new MonsterEventArgs() { Monster = enemy });

        internal void RaiseMonsterPartDestroyed(MonsterState monster, MonsterPart[] parts) => MonsterPartDestroyed(battleEngine, new MonsterPartDestroyedEventArgs()
        {
            Monster = monster,
            Parts = parts
        });

        internal void RaiseMonsterStageTransitioned(MonsterState monster, AiScenarioProgress stageProgress) => MonsterStageTransitioned(battleEngine, new MonsterStageTransitioned()
        {
            Monster = monster,
            StageProgress = stageProgress
        });

        /// <summary>
        /// Only WaveIndex is set, so BackgroundMusicUri stays at its default value for WaveEnded
        /// handlers.
        /// </summary>
        internal void RaiseWaveEnded(int waveIndex) => WaveEnded(battleEngine, new WaveEventArgs() { WaveIndex = waveIndex });

        internal void RaiseBattleEnded(BattleOutcome result) => BattleEnded(battleEngine, new BattleEndedEventArgs()
        {
            Result = result
        });

        /// <summary>
        /// The overload without arguments sends EventArgs.Empty, while the overload that takes
        /// EventArgs forwards whatever the caller passes. Both raise the same PlayerAlmostDefeated
        /// event.
        /// </summary>
        internal void RaisePlayerAlmostDefeated() => PlayerAlmostDefeated(battleEngine, EventArgs.Empty);

        internal void RaisePlayerAlmostVictorious() => PlayerAlmostVictorious(battleEngine, EventArgs.Empty);

        internal void RaiseParticipantsUpdated(string[] newParticipants) => ParticipantsUpdated(battleEngine, new ParticipantsJoinedEventArgs()
        {
            NewParticipants = newParticipants
        });

        internal void RaiseParticipantsSentStamps(StampInfo[] stamps) => ParticipantsSentStamps(battleEngine, new ParticipantsSentStampsEventArgs()
        {
            Stamps = stamps
        });

        /// <summary>
        /// The parameters arrive old first, new second, while the initializer sets NewModel before
        /// OldModel. Each property is still paired with the parameter of its own name, so the
        /// different order does not swap the values.
        /// </summary>
        internal void RaiseMonsterModelChanged(MonsterState monster, string oldModelid, string newModelId) => MonsterModelChanged(battleEngine, new MonsterModelChangedEventArgs()
        {
            Monster = monster,
            NewModel = newModelId,
            OldModel = oldModelid
        });

        /// <summary>
        /// Follows the same old-then-new parameter order as the model change raiser, mapping each
        /// attribute parameter to the property with the matching prefix.
        /// </summary>
        internal void RaiseMonsterAttributeChanged(MonsterState monster, Models.Attribute oldAttribute, Models.Attribute newAttribute) => MonsterAttributeChanged(battleEngine, new MonsterAttributeChangedEventArgs()
        {
            Monster = monster,
            NewAttribute = newAttribute,
            OldAttribute = oldAttribute
        });

        internal void RaisePhaseChanged(Phases newPhase) => PhaseChanged(battleEngine, new PhaseChangedEventArgs()
        {
            NewPhase = newPhase
        });

        internal void RaiseSpecialPhaseChanged(SpecialPhases specialPhaseType) => SpecialPhaseChanged(battleEngine, new SpecialPhaseChangedEventArgs() { NewPhase = specialPhaseType });

        internal void RaiseSpecialSkillTurnLeftChanged() => SpecialSkillTurnLeftChanged(battleEngine, EventArgs.Empty);

        /// <summary>
        /// The exploding monster goes into Monster. Effects receives the dictionary from each
        /// affected monster to its SkillEffectResult array.
        /// </summary>
        internal void RaiseMonsterExploded(MonsterState explodedMonster, Dictionary<MonsterState, SkillEffectResult[]> affectedMonsters) => MonsterExploded(battleEngine, new MonsterExplodedEventArgs()
        {
            Monster = explodedMonster,
            Effects = affectedMonsters
        });

        /// <summary>
        /// Summoner is the monster performing the action, and SummonedMonsters is the array of
        /// monsters it brought in. Both are placed into new args on each call.
        /// </summary>
        internal void RaiseSpecialActionMonsterSummoned(MonsterState summoner, MonsterState[] summonedMonsters) => SpecialActionMonsterSummoned(battleEngine, new SpecialActionMonsterSummonedEventArgs()
        {
            Summoner = summoner,
            SummonedMonsters = summonedMonsters
        });

        /// <summary>
        /// Applying the finishing-move shield carries an effect resource name, but its ended and
        /// broken counterparts below send only the monster.
        /// </summary>
        internal void RaiseSpecialActionFinishingMoveShieldApplied(MonsterState monster, string effectResourceName) => SpecialActionFinishingMoveShieldApplied(battleEngine, new SpecialActionEventArgs()
        {
            Monster = monster,
            EffectResourceName = effectResourceName
        });

        internal void RaiseSpecialActionFinishingMoveShieldEnded(MonsterState monster) => SpecialActionFinishingMoveShieldEnded(battleEngine, new MonsterEventArgs()
        {
            Monster = monster
        });

        internal void RaiseSpecialActionFinishingMoveShieldBroken(MonsterState monster) => SpecialActionFinishingMoveShieldBroken(battleEngine, new MonsterEventArgs()
        {
            Monster = monster
        });

        /// <summary>
        /// The acting monster goes into Monster, and the monsters held by the cage go into
        /// EncagedMonsters. The resource name is passed along unchanged.
        /// </summary>
        internal void RaiseSpecialActionCageApplied(MonsterState actor, string effectResourceName, MonsterState[] encagedMonsters) => SpecialActionCageApplied(battleEngine, new SpecialActionCageAppliedEventArgs()
        {
            Monster = actor,
            EffectResourceName = effectResourceName,
            EncagedMonsters = encagedMonsters
        });

        internal void RaiseSpecialActionCageBroken(MonsterState monster) => SpecialActionCageBroken(battleEngine, new MonsterEventArgs()
        {
            Monster = monster
        });

        /// <summary>
        /// This single raiser reports every enraged-mode change through one event. Handlers tell
        /// the changes apart by the EnragedModeEventType value.
        /// </summary>
        internal void RaiseSpecialEnragedModeStateChanged(MonsterState monster, EnragedModeEventType eventType, string effectResourceName) => SpecialActionEnragedModeStateChanged(battleEngine, new SpecialActionEnragedModeEventArgs()
        {
            Monster = monster,
            EventType = eventType,
            EffectResourceName = effectResourceName
        });

        /// <summary>
        /// Builds the args from the new ConnectionStates value only. The previous state is not
        /// included, so handlers that need the transition must remember it themselves.
        /// </summary>
        internal void RaiseConnectionStateChanged(ConnectionStates state) => ConnectionStateChanged(battleEngine, new ConnectionStateChangedEventArgs() { State = state });

        /// <summary>
        /// Unlike most raisers here, the caller supplies the complete InitializedEventArgs, which
        /// is forwarded as is.
        /// </summary>
        internal void RaiseInitialized(InitializedEventArgs data) => Initialized(battleEngine, data);

        internal void RaiseUpdateEnd() => UpdateEnd(battleEngine, EventArgs.Empty);

        /// <summary>
        /// Times is the integer the caller passes, copied into the args unchanged. TimeUnfrozen,
        /// its counterpart, carries no data.
        /// </summary>
        internal void RaiseTimeFrozen(int times) => TimeFrozen(battleEngine, new TimeFrozenEventArgs()
        {
            Times = times
        });

        internal void RaiseTimeUnfrozen() => TimeUnfrozen(battleEngine, EventArgs.Empty);

        /// <summary>
        /// Unlike SkillReady, which forwards a caller-built args object, this raiser builds the
        /// SkillEventArgs itself from the monster and the skill.
        /// </summary>
        internal void RaiseSkillEnqueued(MonsterState monster, SkillState skill) => SkillEnqueued(battleEngine, new SkillEventArgs()
        {
            Monster = monster,
            Skill = skill
        });

        internal void RaiseChainSkillEnqueued() => ChainSkillEnqueued(battleEngine, EventArgs.Empty);

        internal void RaiseMissionCompleted(MissionState mission) => MissionCompleted(battleEngine, new MissionEventArgs() { Mission = mission });

        /// <summary>
        /// MissionCompleted and MissionFailed share MissionEventArgs. Handlers can tell the outcome
        /// apart only by which event fired.
        /// </summary>
        internal void RaiseMissionFailed(MissionState mission) => MissionFailed(battleEngine, new MissionEventArgs() { Mission = mission });
    }
}
