/*
 * Decodes battle events from an inbound packet stream and forwards each one as a typed call on
 * BattleEngineEventsFacade. Process reads a one-byte event type and looks up the handler
 * registered for it in the constructor. That handler reads the rest of the event's fields in a
 * fixed order and resolves integer ids into live state objects from the shared entity
 * dictionaries, or into definitions from MasterData. Several handlers share helpers:
 * ReadMonsterData reads one monster id, ReadSkillEffects reads a grouped list of per-target effect
 * results, and ReadSkillUsedEventArgs and ReadMonsterSkillUsedEventArgs build skill-use payloads
 * on top of it. The packet is read sequentially, so the order of reads in each handler must match
 * the order the fields were written; a missing or extra read shifts every later field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvinex.BattleEngine.Models;
using EventTypes = Lanvinex.BattleEngine.Models.EventTypes;
using SkillEffect = Lanvinex.BattleEngine.Models.SkillEffect;
using SkillEffectTypes = Lanvinex.BattleEngine.Models.SkillEffectTypes;
using Lanvinex.BattleEngine.Network;
using UnityEngine;

namespace Lanvinex.BattleEngine.Events
{
    /// <summary>
    /// Keeps no decoded data between events. Each call of Process reads one event and hands it
    /// straight to EventsFacade, so the result depends only on the packet and on the current
    /// contents of the entity dictionaries.
    /// </summary>
    public class BattleFacadeEventProcessor
    {
        /// <summary>
        /// Receiver of decoded events. Handlers make their Raise call inside Process, before it
        /// returns.
        /// </summary>
        public BattleEngineEventsFacade EventsFacade { get; set; }
        /// <summary>
        /// Static definitions looked up by id. Skills and SkillEffects are indexed with ids taken
        /// from the packet, and Food is passed on when a battle-start packet carries a food id.
        /// </summary>
        public MasterData MasterData { get; set; }
        /// <summary>
        /// Live monster states keyed by the entity id carried in packets. Most handlers index it
        /// directly, so an id that is not present throws KeyNotFoundException and the rest of that
        /// event is not read. The synchronized event instead searches the values by MonsterId.
        /// </summary>
        public Dictionary<int, MonsterState> MonsterEntities { get; set; }
        /// <summary>
        /// Skill states keyed by entity id. In a skill-used payload, entity id 0 is treated as
        /// having no entry here (see ReadSkillUsedEventArgs).
        /// </summary>
        public Dictionary<int, SkillState> SkillEntities { get; set; }
        /// <summary>
        /// Aura states keyed by entity id. Unlike the other dictionaries, lookups here are guarded,
        /// so an unknown aura id resolves to nothing instead of throwing.
        /// </summary>
        public Dictionary<int, AuraState> AuraEntities { get; set; }
        /// <summary>
        /// Item states keyed by entity id; only the item-used handler reads it.
        /// </summary>
        public Dictionary<int, ItemState> ItemEntities { get; set; }
        /// <summary>
        /// Mission states keyed by mission id. The mission completed and failed handlers index it
        /// directly.
        /// </summary>
        public Dictionary<int, MissionState> MissionEntities { get; set; }

        /// <summary>
        /// When true, Process writes each decoded event type to the Unity log before running its
        /// handler.
        /// </summary>
        public bool LogStuff { get; set; }

        /// <summary>
        /// Dispatch table from event type to its reader, filled once in the constructor. A type
        /// with no entry makes the lookup in Process throw.
        /// </summary>
        private Dictionary<EventTypes, Action<InboundPacket>> eventReaders;

        /// <summary>
        /// Assigns the references from the parameter object, so the dictionaries are shared with
        /// whoever built the parameters and later changes to them are seen by the handlers. It then
        /// registers one handler per supported event type. The indexer overwrites, so registering
        /// the same type twice keeps only the later handler.
        /// </summary>
        public BattleFacadeEventProcessor(BattleFacadeEventProcessorParameters parameters)
        {
            eventReaders = new Dictionary<EventTypes, Action<InboundPacket>>();

            EventsFacade = parameters.EventsFacade;

            MasterData = parameters.MasterData;
            MonsterEntities = parameters.MonsterEntities;
            SkillEntities = parameters.SkillEntities;
            AuraEntities = parameters.AuraEntities;
            ItemEntities = parameters.ItemEntities;
            LogStuff = parameters.LogStuff;
            MissionEntities = parameters.MissionEntities;

            // Some types map to handlers that read nothing further from the packet, such as
            // TurnStarted and UpdateEnd; those handlers treat the type byte as the whole event.
            eventReaders[EventTypes.BeforeBattleStart] = ProcessBeforeBattleStartEvent;
            eventReaders[EventTypes.BattleStarted] = ProcessBattleStartedEvent;
            eventReaders[EventTypes.BattleEnded] = ProcessBattleEndedEvent;
            eventReaders[EventTypes.WaveStarted] = ProcessWaveStartedEvent;
            eventReaders[EventTypes.WaveEnded] = ProcessWaveEndedEvent;
            eventReaders[EventTypes.TurnEnded] = ProcessTurnEndedEvent;
            eventReaders[EventTypes.TurnStarted] = ProcessTurnStartedEvent;
            eventReaders[EventTypes.MonsterSpawned] = ProcessMonsterSpawnedEvent;
            eventReaders[EventTypes.PlayerAlmostDefeated] = ProcessPlayerAlmostDefeatedEvent;
            eventReaders[EventTypes.MonsterAttacked] = ProcessMonsterAttackedEvent;
            eventReaders[EventTypes.MonsterDelayedDamage] = ProcessMonsterDelayedDamageEvent;
            eventReaders[EventTypes.MonsterDelayedHealing] = ProcessMonsterDelayedHealingEvent;
            eventReaders[EventTypes.MonsterDelayedCooltimeModified] = ProcessMonsterDelayedCooltimeModifiedEvent;
            eventReaders[EventTypes.MonsterAttackFailed] = ProcessMonsterAttackFailedEvent;
            eventReaders[EventTypes.MonsterDied] = ProcessMonsterDiedEvent;
            eventReaders[EventTypes.MonsterCheatedDeath] = ProcessMonsterCheatedDeathEvent;
            eventReaders[EventTypes.MonsterLootDropped] = ProcessMonsterLootDroppedEvent;
            eventReaders[EventTypes.MonsterModelChanged] = ProcessMonsterModelChangedEvent;
            eventReaders[EventTypes.MonsterPartDestroyed] = ProcessMonsterPartDestroyedEvent;
            eventReaders[EventTypes.MonsterStageTransitioned] = ProcessMonsterStageTransitionedEvent;
            eventReaders[EventTypes.MonsterAttributeChanged] = ProcessMonsterAttributeChangedEvent;
            eventReaders[EventTypes.MonsterExploded] = ProcessMonsterExplodedEvent;
            eventReaders[EventTypes.ExperienceGained] = ProcessExperienceGainedEvent;
            eventReaders[EventTypes.SkillReady] = ProcessSkillReadyEvent;
            eventReaders[EventTypes.SkillEnqueued] = ProcessSkillEnqueued;
            eventReaders[EventTypes.SkillMutationChanged] = ProcessSkillMutationChangedEvent;
            eventReaders[EventTypes.AuraEnded] = ProcessAuraEndedEvent;
            eventReaders[EventTypes.SkillUsed] = ProcessSkillUsedEvent;
            eventReaders[EventTypes.ItemUsed] = ProcessItemUsedEvent;
            eventReaders[EventTypes.ApItemUsed] = ProcessApItemUsedEvent;
            eventReaders[EventTypes.ChainSkillReady] = ProcessChainSkillReadyEvent;
            eventReaders[EventTypes.ChainSkillUsed] = ProcessChainSkillUsedEvent;
            eventReaders[EventTypes.ChainSkillEnqueued] = ProcessChainSkillEnqueued;
            eventReaders[EventTypes.ChainSkillFailed] = ProcessChainSkillFailedEvent;
            eventReaders[EventTypes.MissionFailed] = ProcessMissionFailedEvent;
            eventReaders[EventTypes.MissionCompleted] = ProcessMissionCompletedEvent;
            eventReaders[EventTypes.Synchronized] = ProcessSynchronizedEvent;
            eventReaders[EventTypes.ParticipantsUpdated] = ProcessParticipantsUpdatedEvent;
            eventReaders[EventTypes.ParticipantsSentStamps] = ProcessParticipantsSentStampsEvent;
            eventReaders[EventTypes.NetworkError] = ProcessNetworkErrorEvent;
            eventReaders[EventTypes.NetworkBeforeConnect] = ProcessNetworkBeforeConnectEvent;
            eventReaders[EventTypes.NetworkConnectionSlow] = ProcessNetworkConnectionSlowEvent;
            eventReaders[EventTypes.NetworkConnectionRecovered] = ProcessNetworkConnectionRecoveredEvent;
            eventReaders[EventTypes.PhaseChanged] = ProcessPhaseChangedEvent;
            eventReaders[EventTypes.SpecialPhaseChanged] = ProcessSpecialPhaseChangedEvent;
            eventReaders[EventTypes.SpecialSkillTurnLeftChanged] = ProcessSpecialSkillTurnLeftChangedEvent;
            eventReaders[EventTypes.SpecialActionMonsterSummoned] = ProcessSpecialActionMonsterSummonedEvent;
            eventReaders[EventTypes.SpecialActionFinishingMoveShieldApplied] = ProcessSpecialActionFinishingMoveShieldAppliedEvent;
            eventReaders[EventTypes.SpecialActionFinishingMoveShieldEnded] = ProcessSpecialActionFinishingMoveShieldEndedEvent;
            eventReaders[EventTypes.SpecialActionFinishingMoveShieldBroken] = ProcessSpecialActionFinishingMoveShieldBrokenEvent;
            eventReaders[EventTypes.SpecialActionCageApplied] = ProcessSpecialActionCageAppliedEvent;
            eventReaders[EventTypes.SpecialActionCageBroken] = ProcessSpecialActionCageBrokenEvent;
            eventReaders[EventTypes.SpecialActionEnragedModeStateChanged] = ProcessSpecialActionEnragedModeStateChangedEvent;
            eventReaders[EventTypes.UpdateEnd] = ProcessUpdateEndEvent;
            eventReaders[EventTypes.TimeFrozen] = ProcessTimeFrozenEvent;
            eventReaders[EventTypes.TimeUnfrozen] = ProcessTimeUnfrozenEvent;
            eventReaders[EventTypes.SharedHpMonsterHpChanged] = ProcessSharedHpMonsterHpChanged;
            eventReaders[EventTypes.PlayerAlmostVictorious] = ProcessPlayerAlmostVictoriousEvent;
        }

        /// <summary>
        /// Decodes one event starting at the packet's current position: the first byte is cast to
        /// EventTypes and used to pick the handler. The type is returned so the caller can act on
        /// the kind of event. A byte with no registered reader throws KeyNotFoundException before
        /// anything is logged.
        /// </summary>
        internal EventTypes Process(InboundPacket packet)
        {
            EventTypes eventType = (EventTypes)packet.ReadByte();
            Action<InboundPacket> eventReader = eventReaders[eventType];

            if (LogStuff)
            {
                Debug.Log($"EventProcessor {eventType}");
            }

            // The null-conditional call only matters if a null delegate was stored; every
            // registration in the constructor supplies a method.
            eventReader?.Invoke(packet);

            return eventType;
        }

        /// <summary>
        /// Reads a count followed by that many wave records. A count of 0 yields an empty array,
        /// and the facade still receives it.
        /// </summary>
        private void ProcessBeforeBattleStartEvent(InboundPacket packet)
        {
            var waveCount = packet.ReadInt32();
            var waves = new WaveView[waveCount];
            for (int i = 0; i < waveCount; i++)
            {
                // Object initializers run in textual order, so WaveNumber is read before HasBoss,
                // matching the wire order.
                waves[i] = new WaveView
                {
                    WaveNumber = packet.ReadInt32(),
                    HasBoss = packet.ReadBoolean(),
                };
            }

            EventsFacade.RaiseBeforeBattleStart(waves);
        }

        /// <summary>
        /// Wire order is: skill id array, nullable team skill id, nullable first passive id,
        /// nullable food id, nullable second passive id, drop box count and box bytes, then battle
        /// type. The ids are resolved after the reads; the lookups do not touch the packet.
        /// </summary>
        private void ProcessBattleStartedEvent(InboundPacket packet)
        {
            int[] idSkills = packet.ReadInt32Array();
            // Every equipped skill id must exist in MasterData.Skills. The Select runs at ToArray,
            // so a missing id throws here before the rest of the event is read.
            Skill[] skills = idSkills.Select(id => MasterData.Skills[id]).ToArray();
            int? teamSkillId = packet.ReadInt32Nullable();
            int? passiveSkillId1 = packet.ReadInt32Nullable();
            int? foodId = packet.ReadInt32Nullable();
            int? passiveSkillId2 = packet.ReadInt32Nullable();
            var dropBoxCount = packet.ReadInt32();
            var dropBoxes = new BoxType[dropBoxCount];
            for (int i = 0; i < dropBoxCount; i++)
            {
                dropBoxes[i] = (BoxType)packet.ReadByte();
            }
            var battleType = packet.ReadInt32();
            // A null id becomes a null skill instead of a lookup, so optional slots can be empty.
            Skill teamSkill = teamSkillId == null ? null : MasterData.Skills[teamSkillId.Value];
            Skill passiveSkill1 = passiveSkillId1 == null ? null : MasterData.Skills[passiveSkillId1.Value];
            Skill passiveSkill2 = passiveSkillId2 == null ? null : MasterData.Skills[passiveSkillId2.Value];
            var food = foodId.HasValue ? MasterData.Food : null;

            EventsFacade.RaiseBattleStarted(skills, teamSkill, passiveSkill1, passiveSkill2, food, dropBoxes, battleType);
        }

        private void ProcessBattleEndedEvent(InboundPacket packet)
        {
            // The outcome is one byte cast to BattleOutcome. Enum casts do not validate, so an
            // undefined value is passed through unchanged.
            var battleResult = (BattleOutcome) packet.ReadByte();
            EventsFacade.RaiseBattleEnded(battleResult);
        }

        private void ProcessWaveStartedEvent(InboundPacket packet)
        {
            // C# evaluates arguments left to right, so the int is read before the string, matching
            // wire order.
            EventsFacade.RaiseWaveStarted(packet.ReadInt32(), packet.ReadString());
        }

        private void ProcessWaveEndedEvent(InboundPacket packet)
        {
            var waveId = packet.ReadInt32();
            EventsFacade.RaiseWaveEnded(waveId);
        }

        private void ProcessTurnEndedEvent(InboundPacket packet)
        {
            EventsFacade.RaiseTurnEnded();
        }

        private void ProcessTurnStartedEvent(InboundPacket packet)
        {
            EventsFacade.RaiseTurnStarted();
        }

        /// <summary>
        /// Checks the id explicitly and throws with a message, where other handlers rely on the
        /// dictionary indexer's KeyNotFoundException. Either way, nothing after the id is read.
        /// </summary>
        private void ProcessMonsterSpawnedEvent(InboundPacket packet)
        {
            var iMonsterState = packet.ReadInt32();

            if (!MonsterEntities.ContainsKey(iMonsterState))
            {
                throw new Exception("Unknown entityId");
            }

            var monsterState = MonsterEntities[iMonsterState];

            // Reason is read before EffectResourceName because object initializers run in textual
            // order.
            EventsFacade.RaiseMonsterSpawned(new MonsterSpawnedEventArgs
            {
                Monster = monsterState,
                Reason = (MonsterSpawnReason)packet.ReadByte(),
                EffectResourceName = packet.ReadString()
            });
        }

        private void ProcessPlayerAlmostDefeatedEvent(InboundPacket packet)
        {
            EventsFacade.RaisePlayerAlmostDefeated();
        }

        private void ProcessPlayerAlmostVictoriousEvent(InboundPacket packet)
        {
            EventsFacade.RaisePlayerAlmostVictorious();
        }

        /// <summary>
        /// Reads a MonsterAttacked payload in three parts: the attacker id, a nested list of
        /// per-target attack effects, then related effect ids plus a trailing block in the
        /// ReadSkillEffects format. Attack effects are grouped by target state across all attacks,
        /// keeping arrival order within each target.
        /// </summary>
        private void ProcessMonsterAttackedEvent(InboundPacket packet)
        {
            int iAttackerMonsterState = packet.ReadInt32();
            var attackerState = MonsterEntities[iAttackerMonsterState];
            int attackNumber = packet.ReadInt32();
            Dictionary<MonsterState, AttackEffect[]> monsterEffects = new Dictionary<MonsterState, AttackEffect[]>();
            // The outer count only repeats the inner loop. Effects from all attacks land in the
            // same dictionary, so the boundary between attacks is not kept.
            for (int i = 0; i < attackNumber; i++)
            {
                int effectCount = packet.ReadInt32();
                for (int j = 0; j < effectCount; j++)
                {
                    // Each effect record is read in this fixed order: target id, optional original
                    // target id, 64-bit value, flags byte, miss flag, optional miss effect id,
                    // optional intervention effect id, additional-effect flag.
                    int iTargetMonsterState = packet.ReadInt32();
                    var targetState = MonsterEntities[iTargetMonsterState];
                    var iOriginalTargetMonsterState = packet.ReadInt32Nullable();
                    long effectValue = packet.ReadInt64();
                    var effectFlags = (CalculationResultFlag)packet.ReadByte();
                    bool isMiss = packet.ReadBoolean();
                    var iMissEffect = packet.ReadInt32Nullable();
                    var iInterventionEffect = packet.ReadInt32Nullable();
                    var isAdditionalEffect = packet.ReadBoolean();

                    // Groups by target: the first effect for a state creates an empty array, and
                    // each later one grows it by one. For targets A, B, A in that order, the
                    // result is A → [first, third] and B → [second].
                    if (!monsterEffects.ContainsKey(targetState))
                    {
                        monsterEffects[targetState] = new AttackEffect[0];
                    }

                    var targetEffects = monsterEffects[targetState];
                    // Array.Resize allocates a new array and copies into it, so the new reference
                    // is stored back into the dictionary; otherwise the dictionary would still
                    // hold the shorter array.
                    Array.Resize(ref targetEffects, targetEffects.Length + 1);
                    monsterEffects[targetState] = targetEffects;
                    // Optional ids become null rather than lookups. Ids that are present must
                    // exist in MonsterEntities or MasterData.SkillEffects, or the indexer throws.
                    targetEffects[targetEffects.Length - 1] = new AttackEffect
                    {
                        Monster = targetState,
                        OriginalMonster = iOriginalTargetMonsterState == null ? null : MonsterEntities[iOriginalTargetMonsterState.Value],
                        Damage = effectValue, Flags = effectFlags,
                        IsMiss = isMiss,
                        MissEffect = iMissEffect == null ? null : MasterData.SkillEffects[iMissEffect.Value],
                        InterventionEffect = iInterventionEffect == null ? null : MasterData.SkillEffects[iInterventionEffect.Value],
                        IsAdditionalEffect = isAdditionalEffect
                    };
                }
            }

            {
                // After the per-target effects come the related effect ids, resolved at once into
                // SkillEffect definitions, then a second block in the ReadSkillEffects format.
                // Both counts are read even when they are zero, which keeps the stream aligned.
                int effectCount = packet.ReadInt32();
                SkillEffect[] effects = new SkillEffect[effectCount];
                for (int i = 0; i < effectCount; i++)
                {
                    var iSkillEffect = packet.ReadInt32();
                    effects[i] = MasterData.SkillEffects[iSkillEffect];
                }

                var skillEffects = ReadSkillEffects(packet);

                EventsFacade.RaiseMonsterAttacked(new MonsterAttackEventArgs
                {
                    Attacker = attackerState,
                    MonsterEffects = monsterEffects,
                    RelatedEffects = effects,
                    SkillEffects = skillEffects
                });
            }
        }

        /// <summary>
        /// Reads target id, 64-bit value, flags byte and the causing effect id, in that order; the
        /// target and the effect must both resolve.
        /// </summary>
        private void ProcessMonsterDelayedDamageEvent(InboundPacket packet)
        {
            int iTargetMonsterState = packet.ReadInt32();
            var targetState = MonsterEntities[iTargetMonsterState];
            long effectValue = packet.ReadInt64();
            var effectFlags = (CalculationResultFlag)packet.ReadByte();
            int iSkillEffect = packet.ReadInt32();
            var skillEffect = MasterData.SkillEffects[iSkillEffect];

            EventsFacade.RaiseMonsterDelayedDamage(new MonsterDelayedDamageEventArgs
            {
                Monster = targetState,
                Damage = effectValue,
                Flags = effectFlags,
                Effect = skillEffect
            });
        }

        /// <summary>
        /// Same wire layout as the delayed-damage event; only the facade call and the name of the
        /// value field differ.
        /// </summary>
        private void ProcessMonsterDelayedHealingEvent(InboundPacket packet)
        {
            int iTargetMonsterState = packet.ReadInt32();
            var targetState = MonsterEntities[iTargetMonsterState];
            long effectValue = packet.ReadInt64();
            var effectFlags = (CalculationResultFlag)packet.ReadByte();
            int iSkillEffect = packet.ReadInt32();
            var skillEffect = MasterData.SkillEffects[iSkillEffect];

            EventsFacade.RaiseMonsterDelayedHealing(new MonsterDelayedHealingEventArgs
            {
                Monster = targetState,
                Healing = effectValue,
                Flags = effectFlags,
                Effect = skillEffect
            });
        }

        /// <summary>
        /// The whole payload is one ReadSkillEffects block, grouped by monster.
        /// </summary>
        private void ProcessMonsterDelayedCooltimeModifiedEvent(InboundPacket packet)
        {
            var monsterEffects = ReadSkillEffects(packet);

            EventsFacade.RaiseMonsterDelayedCooltimeModified(new MonsterDelayedCooltimeModifiedEventArgs
            {
                MonsterEffects = monsterEffects
            });
        }

        /// <summary>
        /// The attackee id is optional, so a failed attack can have no target, and Attackee is then
        /// null. The effect id and the action type byte follow, in that order.
        /// </summary>
        private void ProcessMonsterAttackFailedEvent(InboundPacket packet)
        {
            int iAttackerMonsterState = packet.ReadInt32();
            MonsterState attackerState = MonsterEntities[iAttackerMonsterState];

            int? iAttackeeMonsterState = packet.ReadInt32Nullable();
            MonsterState attackeeState = null;
            if (iAttackeeMonsterState.HasValue)
            {
                attackeeState = MonsterEntities[iAttackeeMonsterState.Value];
            }

            var iSkillEffect = packet.ReadInt32();
            var effectRef = MasterData.SkillEffects[iSkillEffect];
            var combatActionType = (CombatActionTypes)packet.ReadByte();

            EventsFacade.RaiseMonsterAttackFailed(new MonsterAttackFailedEventArgs
            {
                Attacker = attackerState,
                Attackee = attackeeState,
                Effect = effectRef,
                ActionType = combatActionType
            });
        }

        /// <summary>
        /// The payload is only the monster entity id.
        /// </summary>
        private void ProcessMonsterDiedEvent(InboundPacket packet)
        {
            var monsterData = ReadMonsterData(packet);

            EventsFacade.RaiseMonsterDied(monsterData);
        }

        /// <summary>
        /// Reads the monster id, then the id of the effect that prevented the death; both must
        /// resolve.
        /// </summary>
        private void ProcessMonsterCheatedDeathEvent(InboundPacket packet)
        {
            var iMonsterState = packet.ReadInt32();
            var monsterState = MonsterEntities[iMonsterState];
            var iCheatDeathEffect = packet.ReadInt32();
            var cheatDeathEffect = MasterData.SkillEffects[iCheatDeathEffect];

            EventsFacade.RaiseMonsterCheatedDeath(new MonsterCheatedDeathEventArgs
            {
                Monster = monsterState,
                CheatDeathEffect = cheatDeathEffect
            });
        }

        /// <summary>
        /// Loot box types arrive as a byte array, and each byte is cast to BoxType; money is read
        /// after the array.
        /// </summary>
        private void ProcessMonsterLootDroppedEvent(InboundPacket packet)
        {
            var monsterState = ReadMonsterData(packet);
            byte[] lootBoxTypes = packet.ReadByteArray();
            int money = packet.ReadInt32();

            EventsFacade.RaiseMonsterLootDropped(new MonsterLootDroppedEventArgs
            {
                Monster = monsterState,
                Loot = lootBoxTypes.Select(bt => new Loot
                {
                    BoxType = (BoxType) bt
                }).ToArray(),
                Money = money
            });
        }

        /// <summary>
        /// Reads the monster id, then the previous model name and the new model name, in that
        /// order.
        /// </summary>
        void ProcessMonsterModelChangedEvent(InboundPacket packet)
        {
            var monster = ReadMonsterData(packet);
            var oldModelName = packet.ReadString();
            var newModelName = packet.ReadString();

            EventsFacade.RaiseMonsterModelChanged(monster, oldModelName, newModelName);
        }

        /// <summary>
        /// Part ids are matched against the monster's part definitions. An id with no matching part
        /// yields null at that position, so the array keeps the length and order of the ids.
        /// </summary>
        private void ProcessMonsterPartDestroyedEvent(InboundPacket packet)
        {
            var monster = ReadMonsterData(packet);

            var partIds = packet.ReadInt32Array().Select(id =>
                monster.MonsterRef.Parts.FirstOrDefault(p => p.Id == id)).ToArray();

            EventsFacade.RaiseMonsterPartDestroyed(monster, partIds);
        }

        /// <summary>
        /// All three progress values are nullable and are always read. The progress object is built
        /// only when each has a value; otherwise null is passed. For example, min 0, max 100 and
        /// value null give a null progress.
        /// </summary>
        private void ProcessMonsterStageTransitionedEvent(InboundPacket packet)
        {
            var monster = ReadMonsterData(packet);
            var min = packet.ReadInt32Nullable();
            var max = packet.ReadInt32Nullable();
            var value = packet.ReadInt32Nullable();

            if (min.HasValue && max.HasValue && value.HasValue)
            {
                EventsFacade.RaiseMonsterStageTransitioned(monster, new AiScenarioProgress
                {
                    Min = min.Value,
                    Max = max.Value,
                    Value = value.Value
                });
            }
            else
            {
                EventsFacade.RaiseMonsterStageTransitioned(monster, null);
            }
        }

        /// <summary>
        /// Old and new attributes are single bytes cast to Models.Attribute, read in that order
        /// after the monster id.
        /// </summary>
        private void ProcessMonsterAttributeChangedEvent(InboundPacket packet)
        {
            var monster = ReadMonsterData(packet);
            var oldAttribute = (Models.Attribute) packet.ReadByte();
            var newAttribute = (Models.Attribute) packet.ReadByte();

            EventsFacade.RaiseMonsterAttributeChanged(monster, oldAttribute, newAttribute);
        }

        /// <summary>
        /// Monster id first, then a ReadSkillEffects block describing what the explosion did.
        /// </summary>
        private void ProcessMonsterExplodedEvent(InboundPacket packet)
        {
            var monster = ReadMonsterData(packet);
            var effects = ReadSkillEffects(packet);

            EventsFacade.RaiseMonsterExploded(monster, effects);
        }

        private void ProcessExperienceGainedEvent(InboundPacket packet)
        {

        }

        /// <summary>
        /// Resolves the monster and its ready skill by entity id; both are required.
        /// </summary>
        private void ProcessSkillReadyEvent(InboundPacket packet)
        {
            var iMonsterState = packet.ReadInt32();
            MonsterState state = MonsterEntities[iMonsterState];

            var iSkillState = packet.ReadInt32();
            SkillState skillState = SkillEntities[iSkillState];

            EventsFacade.RaiseSkillReady(new SkillEventArgs
            {
                Monster = state,
                Skill = skillState
            });
        }

        /// <summary>
        /// Same layout as the skill-ready event, but the facade receives the two states as separate
        /// arguments.
        /// </summary>
        private void ProcessSkillEnqueued(InboundPacket packet)
        {
            var iMonsterState = packet.ReadInt32();
            MonsterState state = MonsterEntities[iMonsterState];

            var iSkillState = packet.ReadInt32();
            SkillState skillState = SkillEntities[iSkillState];

            EventsFacade.RaiseSkillEnqueued(state, skillState);
        }

        /// <summary>
        /// Reads the monster id and an array of skill entity ids; each id must be in SkillEntities.
        /// </summary>
        private void ProcessSkillMutationChangedEvent(InboundPacket packet)
        {
            var iMonsterState = packet.ReadInt32();
            MonsterState state = MonsterEntities[iMonsterState];

            var skills = packet.ReadInt32Array().Select(id => SkillEntities[id]).ToArray();

            EventsFacade.RaiseSkillMutationChanged(state, skills);
        }

        /// <summary>
        /// Aura ids missing from AuraEntities are dropped, so the array may be shorter than the id
        /// list, or empty. The monster id itself must resolve.
        /// </summary>
        private void ProcessAuraEndedEvent(InboundPacket packet)
        {
            var iMonsterState = packet.ReadInt32();
            MonsterState state = MonsterEntities[iMonsterState];

            var auraEntities = packet.ReadInt32Array().Where(id => AuraEntities.ContainsKey(id)).Select(id => AuraEntities[id]).ToArray();

            EventsFacade.RaiseAuraEnded(state, auraEntities);
        }

        /// <summary>
        /// The payload uses the ReadMonsterSkillUsedEventArgs layout and is passed on as read.
        /// </summary>
        private void ProcessSkillUsedEvent(InboundPacket packet)
        {
            MonsterSkillUsedEventArgs skillUsedEventArgs = ReadMonsterSkillUsedEventArgs(packet);

            EventsFacade.RaiseSkillUsed(skillUsedEventArgs);
        }

        /// <summary>
        /// Reads the common skill-used block first and the item entity id after it, then copies the
        /// skill fields into an item-specific args object.
        /// </summary>
        private void ProcessItemUsedEvent(InboundPacket packet)
        {
            SkillUsedEventArgs skillUsedEventArgs = ReadSkillUsedEventArgs(packet);
            int iItemState = packet.ReadInt32();
            ItemState itemState = ItemEntities[iItemState];

            EventsFacade.RaiseItemUsed(new ItemUsedEventArgs
            {
                Skill = skillUsedEventArgs.Skill,
                SkillRef = skillUsedEventArgs.SkillRef,
                MonsterEffects = skillUsedEventArgs.MonsterEffects,
                Item = itemState
            });
        }

        private void ProcessApItemUsedEvent(InboundPacket packet)
        {
            EventsFacade.RaiseApItemUsed();
        }

        private void ProcessChainSkillReadyEvent(InboundPacket packet)
        {
            EventsFacade.RaiseChainSkillReady();
        }

        /// <summary>
        /// Level comes after the full monster skill-used payload, so it must be read last. The
        /// fields are then copied into ChainUsedEventArgs.
        /// </summary>
        private void ProcessChainSkillUsedEvent(InboundPacket packet)
        {
            MonsterSkillUsedEventArgs skillUsedEventArgs = ReadMonsterSkillUsedEventArgs(packet);
            var level = packet.ReadInt32();

            EventsFacade.RaiseChainSkillUsed(new ChainUsedEventArgs
            {
                Monster = skillUsedEventArgs.Monster,
                ChainPowerMultiplier = skillUsedEventArgs.ChainPowerMultiplier,
                ChainLength = skillUsedEventArgs.ChainLength,
                ChainPowerPattern = skillUsedEventArgs.ChainPowerPattern,
                ChainPointsPattern = skillUsedEventArgs.ChainPointsPattern,
                Flags = skillUsedEventArgs.Flags,
                RelatedEffects = skillUsedEventArgs.RelatedEffects,
                IsChainPointsReceived = skillUsedEventArgs.IsChainPointsReceived,
                Level = level,
                MonsterEffects = skillUsedEventArgs.MonsterEffects,
                Skill = skillUsedEventArgs.Skill
            });
        }

        private void ProcessChainSkillEnqueued(InboundPacket packet)
        {
            EventsFacade.RaiseChainSkillEnqueued();
        }

        private void ProcessChainSkillFailedEvent(InboundPacket packet)
        {
            EventsFacade.RaiseChainSkillFailed();
        }

        /// <summary>
        /// Both sections identify monsters by MonsterId and search the MonsterEntities values for
        /// the first match, rather than using the entity key. Records for unknown monsters are
        /// still read in full, which keeps the stream aligned, and are then discarded. A repeated
        /// MonsterId overwrites the earlier entry.
        /// </summary>
        private void ProcessSynchronizedEvent(InboundPacket packet)
        {
            var participantDamages = new Dictionary<MonsterState, ParticipantDamage[]>();
            var skillEffects = new Dictionary<MonsterState, SkillEffectTypes[]>();

            {
                var participantDamagesCount = packet.ReadInt32();
                for (int i = 0; i < participantDamagesCount; i++)
                {
                    var monsterId = packet.ReadInt32();
                    var monsterState = MonsterEntities.Values.FirstOrDefault(ms => ms.MonsterId == monsterId);

                    var participantDamageCount = packet.ReadInt32();
                    var participantDamagesArray = new ParticipantDamage[participantDamageCount];
                    for (int j = 0; j < participantDamageCount; j++)
                    {
                        // Each participant record is: id, name, leader monster id, then damage as
                        // a 64-bit value.
                        int iParticipantId = packet.ReadInt32();
                        string participantName = packet.ReadString();
                        var monsterMid = packet.ReadInt32();
                        long damage = packet.ReadInt64();
                        participantDamagesArray[j] = new ParticipantDamage
                        {
                            Participant = new Participant
                            {
                                Id = iParticipantId,
                                Name = participantName,
                                LeaderMonsterId = monsterMid
                            },
                            Damage = damage
                        };
                    }

                    if (monsterState != null)
                    {
                        participantDamages[monsterState] = participantDamagesArray;
                    }
                }
            }

            {
                // The second section pairs a MonsterId with an int array, which is cast element by
                // element to SkillEffectTypes.
                var skillEffectsCount = packet.ReadInt32();
                for (int i = 0; i < skillEffectsCount; i++)
                {
                    var monsterId = packet.ReadInt32();
                    var monsterState = MonsterEntities.Values.FirstOrDefault(ms => ms.MonsterId == monsterId);

                    var effectTypes = packet.ReadInt32Array();
                    if (monsterState != null)
                    {
                        skillEffects[monsterState] = effectTypes.Select(type => (SkillEffectTypes) type)
                            .ToArray();
                    }
                }
            }

            EventsFacade.RaiseSynchronized(participantDamages, skillEffects);
        }

        /// <summary>
        /// Names arrive as a single string array and are passed through.
        /// </summary>
        private void ProcessParticipantsUpdatedEvent(InboundPacket packet)
        {
            var participantNames = packet.ReadStringArray();
            EventsFacade.RaiseParticipantsUpdated(participantNames);
        }

        /// <summary>
        /// A count, then that many (stamp id, sender name) pairs. A count of 0 gives an empty
        /// array.
        /// </summary>
        private void ProcessParticipantsSentStampsEvent(InboundPacket packet)
        {
            var stampCount = packet.ReadInt32();
            var stampInfos = new StampInfo[stampCount];
            for (int i = 0; i < stampCount; i++)
            {
                var stampId = packet.ReadInt32();
                var sender = packet.ReadString();
                stampInfos[i] = new StampInfo
                {
                    StampId = stampId,
                    Sender = sender
                };
            }

            EventsFacade.RaiseParticipantsSentStamps(stampInfos);
        }

        private void ProcessNetworkErrorEvent(InboundPacket packet)
        {
        }

        private void ProcessNetworkBeforeConnectEvent(InboundPacket packet)
        {
        }

        private void ProcessNetworkConnectionSlowEvent(InboundPacket packet)
        {
        }

        private void ProcessNetworkConnectionRecoveredEvent(InboundPacket packet)
        {
        }

        private void ProcessPhaseChangedEvent(InboundPacket packet)
        {
            var phase = (Phases) packet.ReadByte();
            EventsFacade.RaisePhaseChanged(phase);
        }

        private void ProcessSpecialPhaseChangedEvent(InboundPacket packet)
        {
            var phase = (SpecialPhases)packet.ReadByte();
            EventsFacade.RaiseSpecialPhaseChanged(phase);
        }

        private void ProcessSpecialSkillTurnLeftChangedEvent(InboundPacket packet)
        {
            EventsFacade.RaiseSpecialSkillTurnLeftChanged();
        }

        /// <summary>
        /// The first id is the summoner, and the array lists the summoned monsters. Every one of
        /// them must already be in MonsterEntities when this event is read, or the indexer throws.
        /// </summary>
        private void ProcessSpecialActionMonsterSummonedEvent(InboundPacket packet)
        {
            var summoner = MonsterEntities[packet.ReadInt32()];
            var summoned = packet.ReadInt32Array().Select(id => MonsterEntities[id]).ToArray();
            EventsFacade.RaiseSpecialActionMonsterSummoned(summoner, summoned);
        }

        /// <summary>
        /// Reads the monster id, then the shield name.
        /// </summary>
        private void ProcessSpecialActionFinishingMoveShieldAppliedEvent(InboundPacket packet)
        {
            var monsterState = ReadMonsterData(packet);
            var name = packet.ReadString();
            EventsFacade.RaiseSpecialActionFinishingMoveShieldApplied(monsterState, name);
        }

        private void ProcessSpecialActionFinishingMoveShieldEndedEvent(InboundPacket packet)
        {
            var monsterState = MonsterEntities[packet.ReadInt32()];
            EventsFacade.RaiseSpecialActionFinishingMoveShieldEnded(monsterState);
        }

        private void ProcessSpecialActionFinishingMoveShieldBrokenEvent(InboundPacket packet)
        {
            var monsterState = MonsterEntities[packet.ReadInt32()];
            EventsFacade.RaiseSpecialActionFinishingMoveShieldBroken(monsterState);
        }

        /// <summary>
        /// Reads the monster id and the cage name, then the ids of the affected monsters; each
        /// affected id must resolve.
        /// </summary>
        private void ProcessSpecialActionCageAppliedEvent(InboundPacket packet)
        {
            var monsterState = ReadMonsterData(packet);
            var name = packet.ReadString();
            var affected = packet.ReadInt32Array().Select(id => MonsterEntities[id]).ToArray();
            EventsFacade.RaiseSpecialActionCageApplied(monsterState, name, affected);
        }

        private void ProcessSpecialActionCageBrokenEvent(InboundPacket packet)
        {
            var monsterState = MonsterEntities[packet.ReadInt32()];
            EventsFacade.RaiseSpecialActionCageBroken(monsterState);
        }

        /// <summary>
        /// The name is read before the event type byte, while the facade takes the type first and
        /// the name second.
        /// </summary>
        private void ProcessSpecialActionEnragedModeStateChangedEvent(InboundPacket packet)
        {
            var monsterState = ReadMonsterData(packet);
            var name = packet.ReadString();
            var type = (EnragedModeEventType) packet.ReadByte();
            EventsFacade.RaiseSpecialEnragedModeStateChanged(monsterState, type, name);
        }

        private void ProcessUpdateEndEvent(InboundPacket packet)
        {
            EventsFacade.RaiseUpdateEnd();
        }

        /// <summary>
        /// The single int is passed through without interpretation.
        /// </summary>
        private void ProcessTimeFrozenEvent(InboundPacket packet)
        {
            EventsFacade.RaiseTimeFrozen(packet.ReadInt32());
        }

        private void ProcessTimeUnfrozenEvent(InboundPacket packet)
        {
            EventsFacade.RaiseTimeUnfrozen();
        }

        /// <summary>
        /// Every id in the array must resolve in MonsterEntities, and the result keeps the array's
        /// order.
        /// </summary>
        private void ProcessSharedHpMonsterHpChanged(InboundPacket packet)
        {
            var monsters = packet.ReadInt32Array().Select(id => MonsterEntities[id]).ToArray();
            EventsFacade.RaiseSharedHpMonsterHpChanged(monsters);
        }

        /// <summary>
        /// The mission id must be in MissionEntities, or the indexer throws.
        /// </summary>
        private void ProcessMissionCompletedEvent(InboundPacket packet)
        {
            var mission = packet.ReadInt32();
            var missionState = MissionEntities[mission];
            EventsFacade.RaiseMissionCompleted(missionState);
        }

        /// <summary>
        /// Same layout and lookup as the mission-completed event.
        /// </summary>
        private void ProcessMissionFailedEvent(InboundPacket packet)
        {
            var mission = packet.ReadInt32();
            var missionState = MissionEntities[mission];
            EventsFacade.RaiseMissionFailed(missionState);
        }

        /// <summary>
        /// Reads one int and indexes MonsterEntities with it; handlers whose payload starts with a
        /// monster id share it. Throws KeyNotFoundException for an unknown id.
        /// </summary>
        private MonsterState ReadMonsterData(InboundPacket packet)
        {
            return MonsterEntities[packet.ReadInt32()];
        }

        /// <summary>
        /// Layout: the ReadSkillUsedEventArgs block first, then monster id, float multiplier,
        /// recast count, power pattern, points pattern, flags byte, related effect id array, and
        /// the chain-points flag.
        /// </summary>
        private MonsterSkillUsedEventArgs ReadMonsterSkillUsedEventArgs(InboundPacket packet)
        {
            SkillUsedEventArgs skillUsedEventArgs = ReadSkillUsedEventArgs(packet);

            int iMonsterState = packet.ReadInt32();
            var monsterState = MonsterEntities[iMonsterState];
            var chainPowerMultiplier = packet.ReadFloat();
            var recastCount = packet.ReadInt32();
            var chainPowerPattern = packet.ReadInt32();
            var chainPointsPattern = packet.ReadInt32();
            var monsterSkillFlags = (MonsterSkillUsedFlags)packet.ReadByte();
            var relatedEffectIds = packet.ReadInt32Array();
            var isChainPointsReceived = packet.ReadBoolean();

            // The recast count is stored as ChainLength. Related effect ids are resolved here, so
            // each one must exist in MasterData.SkillEffects.
            return new MonsterSkillUsedEventArgs
            {
                Skill = skillUsedEventArgs.Skill,
                SkillRef = skillUsedEventArgs.SkillRef,
                MonsterEffects = skillUsedEventArgs.MonsterEffects,
                Monster = monsterState,
                ChainPowerMultiplier = chainPowerMultiplier,
                ChainLength = recastCount,
                ChainPowerPattern = chainPowerPattern,
                ChainPointsPattern = chainPointsPattern,
                Flags = monsterSkillFlags,
                RelatedEffects = relatedEffectIds.Select(ef => MasterData.SkillEffects[ef]).ToArray(),
                IsChainPointsReceived = isChainPointsReceived
            };
        }

        /// <summary>
        /// Reads the skill entity id, then the skill definition id, then a ReadSkillEffects block.
        /// Entity id 0 means there is no tracked SkillState: a new one is built carrying only
        /// SkillRef, so consumers can still reach the definition. Any other entity id must exist in
        /// SkillEntities.
        /// </summary>
        private SkillUsedEventArgs ReadSkillUsedEventArgs(InboundPacket packet)
        {
            int iSkillState = packet.ReadInt32();
            int iSkillId = packet.ReadInt32();

            SkillState skillState;
            if (iSkillState == 0)
            {
                skillState = new SkillState
                {
                    SkillRef = MasterData.Skills[iSkillId]
                };
            }
            else
            {
                skillState = SkillEntities[iSkillState];
            }

            var monsterEffects = ReadSkillEffects(packet);

            // SkillRef is resolved from the definition id in both branches.
            return new SkillUsedEventArgs
            {
                Skill = skillState,
                MonsterEffects = monsterEffects,
                SkillRef = MasterData.Skills[iSkillId]
            };
        }

        /// <summary>
        /// Reads a count of attacks and, for each, a count of effect records. All records are
        /// merged into one dictionary keyed by affected monster, in arrival order per monster. A
        /// zero count yields an empty dictionary rather than null.
        /// </summary>
        private Dictionary<MonsterState, SkillEffectResult[]> ReadSkillEffects(InboundPacket packet)
        {
            int attackNumber = packet.ReadInt32();

            Dictionary<MonsterState, SkillEffectResult[]> monsterEffects = new Dictionary<MonsterState, SkillEffectResult[]>();
            for (int i = 0; i < attackNumber; i++)
            {
                int effectCount = packet.ReadInt32();
                for (int j = 0; j < effectCount; j++)
                {
                    // Record layout: monster id, result type byte, 64-bit value, effect id, flags
                    // byte, optional original monster id, optional intervention effect id,
                    // optional reflection effect id, additional-effect flag, optional aura id.
                    int iMonsterState = packet.ReadInt32();
                    MonsterState state = MonsterEntities[iMonsterState];

                    SkillEffectResultTypes type = (SkillEffectResultTypes)packet.ReadByte();

                    long effectValue = packet.ReadInt64();

                    int iEffect = packet.ReadInt32();
                    SkillEffect effectRef = MasterData.SkillEffects[iEffect];

                    var effectFlags = (CalculationResultFlag)packet.ReadByte();

                    var iOriginalMonsterState = packet.ReadInt32Nullable();

                    var iInterventionEffect = packet.ReadInt32Nullable();

                    var iDamageReflectionEffect = packet.ReadInt32Nullable();

                    var isAdditionalEffect = packet.ReadBoolean();

                    var iAuraState = packet.ReadInt32Nullable();

                    // Uses the same grow-by-one grouping as ProcessMonsterAttackedEvent. The
                    // resized array is written back before the new slot is filled.
                    if (!monsterEffects.ContainsKey(state))
                    {
                        monsterEffects[state] = new SkillEffectResult[0];
                    }

                    var stateEffects = monsterEffects[state];
                    Array.Resize(ref stateEffects, stateEffects.Length + 1);
                    monsterEffects[state] = stateEffects;
                    // AuraState is null both when no aura id was sent and when the id is not in
                    // AuraEntities. An unknown original monster id or effect id throws instead.
                    stateEffects[stateEffects.Length - 1] = new SkillEffectResult
                    {
                        Monster = state,
                        EffectType = type,
                        EffectValue = effectValue,
                        SkillEffectRef = effectRef,
                        EffectFlags = effectFlags,
                        OriginalMonster = iOriginalMonsterState == null ? null : MonsterEntities[iOriginalMonsterState.Value],
                        InterventionEffect = iInterventionEffect == null ? null : MasterData.SkillEffects[iInterventionEffect.Value],
                        DamageReflectionEffect = iDamageReflectionEffect == null ? null : MasterData.SkillEffects[iDamageReflectionEffect.Value],
                        IsAdditionalEffect = isAdditionalEffect,
                        AuraState = iAuraState == null || !AuraEntities.ContainsKey(iAuraState.Value) ? null : AuraEntities[iAuraState.Value]
                    };
                }
            }

            return monsterEffects;
        }
    }
}
