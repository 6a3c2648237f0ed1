/*
 * Connects a client to a battle server, sends it control commands, and turns its binary packets
 * into local state objects for other code to read. LoadBattle creates the Connection, wires its
 * callbacks and sends PrepareForStart once connected. Start then sends Start, preceded by
 * DebugMode in debug builds. DataReceivedHandler routes each inbound packet by type to a parser,
 * and most parsers read int32 property keys and their values until the packet is used up. The
 * parsers fill entity dictionaries that are shared by reference with the event processor, so
 * entities must arrive before any state that names their ids. A nested Reconnector temporarily
 * replaces the disconnect callback and retries with growing delays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvinex.BattleEngine.Api;
using Lanvinex.BattleEngine.Events;
using Lanvinex.BattleEngine.Models;
using EventTypes = Lanvinex.BattleEngine.Models.EventTypes;
using MonsterTypes = Lanvinex.BattleEngine.Models.MonsterTypes;
using SkillEffect = Lanvinex.BattleEngine.Models.SkillEffect;
using Lanvinex.BattleEngine.Network;
using Newtonsoft.Json;
using UniRx;
using UnityEngine;

namespace Lanvinex.BattleEngine
{
  public class BattleEngineFacade
  {
    /// <summary>
    /// Null until LoadBattle runs, and replaced on every LoadBattle call; Stop checks for null,
    /// while DropConnection and SendControlCommand require LoadBattle to have run first.
    /// </summary>
    private Connection connection;
    /// <summary>
    /// Handles Battle_Event packets and is given the same dictionary instances, so entities created
    /// by the parsers here are visible to it and the other way round.
    /// </summary>
    private BattleFacadeEventProcessor eventProcessor;
    private readonly BattleEngineEventsFacade eventsFacade;
    private readonly ApiFacade apiFacade;
    private MasterData masterData;
    private BattleEngineState battleEngineState;
    public BattleEngineLogicStateView logicStateView;
    private string battleServerEndpoint;
    private bool isDebug;
    private bool logStuff;
    /// <summary>
    /// Set by Stop so that a later close is reported as a plain disconnect rather than a dropped
    /// connection, and so that Reconnector stops retrying.
    /// </summary>
    private bool isDisconnecting;

    /// <summary>
    /// Set once an event packet yields BattleEnded; like isDisconnecting, it makes any following
    /// close count as expected.
    /// </summary>
    private bool battleEnded;
    
    /// <summary>
    /// Entity tables keyed by the server's entity id; entries are added on first update and never
    /// removed in this class.
    /// </summary>
    private Dictionary<int, MonsterState> monsterEntities;
    private Dictionary<int, SkillState> skillEntities;
    private Dictionary<int, AuraState> auraEntities;
    private Dictionary<int, ItemState> itemEntities;
    private Dictionary<int, MissionState> missionEntities;

    /// <summary>
    /// Filled from the UI initialization packet; these keep their default values until that packet
    /// is processed.
    /// </summary>
    public BattleModes BattleMode { get; private set; }
    public BattleSizes BattleSize { get; private set; }
    public AiModes AiMode { get; private set; }
    public BattleFeatures BattleFeatures { get; private set; }

    /// <summary>
    /// Only builds empty containers and helpers; no network activity happens until LoadBattle.
    /// </summary>
    public BattleEngineFacade(string serverEndpoint, bool isDebug, bool logStuff)
    {
      battleServerEndpoint = serverEndpoint;
      this.isDebug = isDebug;
      this.logStuff = logStuff;

      masterData = new MasterData();
      battleEngineState = new BattleEngineState();
      logicStateView = new BattleEngineLogicStateView();

      monsterEntities = new Dictionary<int, MonsterState>();
      skillEntities = new Dictionary<int, SkillState>();
      auraEntities = new Dictionary<int, AuraState>();
      itemEntities = new Dictionary<int, ItemState>();
      missionEntities = new Dictionary<int, MissionState>();

      // Created before the processor because the processor's parameters take the events facade.
      eventsFacade = new BattleEngineEventsFacade(this);
      eventProcessor = new BattleFacadeEventProcessor(new BattleFacadeEventProcessorParameters
      {
        EventsFacade = eventsFacade,
        MasterData = masterData,
        MonsterEntities = monsterEntities,
        SkillEntities = skillEntities,
        AuraEntities = auraEntities,
        ItemEntities = itemEntities,
        LogStuff = logStuff,
        MissionEntities = missionEntities
      });

      // A lambda is passed instead of the connection because the field is still null here and is
      // replaced by each LoadBattle; the lambda reads the current value at call time.
      apiFacade = new ApiFacade(() => connection, this);
    }

    public ApiFacade Api
    {
      get { return apiFacade; }
    }

    public BattleEngineEventsFacade Events
    {
      get { return eventsFacade; }
    }

    public BattleEngineState BattleState
    {
      get { return battleEngineState; }
    }

    public MasterData MasterData
    {
      get { return masterData; }
    }

    public BattleEngineLogicStateView LogicStateView
    {
      get { return logicStateView; }
    }

    public IObservable<Unit> LoadBattle(string accessToken)
    {
      // The callbacks are attached before Connect is called, so the handlers are in place from the
      // first message.
      connection = new Connection(battleServerEndpoint);
      connection.OnConnected = ConnectedHandler;
      connection.OnDataReceived = DataReceivedHandler;
      connection.OnDisconnected = DisconnectedHandler;
      // PrepareForStart is sent as a side effect of the connect observable emitting, not when
      // LoadBattle returns.
      return connection.Connect(accessToken)
        .Do(_ => { SendControlCommand(new[] {ControlCommands.PrepareForStart}); });
    }

    public void Start()
    {
      var commands = new List<ControlCommands>();

      // DebugMode goes out ahead of Start in the same batch; in debug mode DataReceivedHandler
      // also answers event packets with Continue.
      if (isDebug)
      {
        commands.Add(ControlCommands.DebugMode);
      }

      commands.Add(ControlCommands.Start);

      SendControlCommand(commands);
    }

    public void Stop()
    {
      // The flag is set before the null check, so calling Stop before LoadBattle still marks any
      // later close as intentional.
      isDisconnecting = true;

      if (connection == null)
      {
        return;
      }

      SendControlCommand(new[] {ControlCommands.Disconnect});
    }

    private void ConnectedHandler()
    {
      eventsFacade.RaiseConnected();
    }

    private void DisconnectedHandler(WebSocketCloseStatus closeStatus, string message)
    {
      Debug.LogWarning($"DisconnectedHandler {closeStatus} {message}");
      // A close counts as expected after the battle has ended, after Stop, or when its status is
      // NormalClosure; every other close is reported as ConnectionDropped.
      if (battleEnded || isDisconnecting || closeStatus == WebSocketCloseStatus.NormalClosure)
      {
        Debug.LogWarning("Disconnected");
        eventsFacade.RaiseDisconnected();
      }
      else
      {
        Debug.LogWarning("ConnectionDropped");
        eventsFacade.RaiseConnectionDropped();
      }
    }

    public IObservable<bool> Reconnect()
    {
      // Each call builds a new Reconnector, so the retry count and the delay start fresh.
      return new Reconnector(this).Reconnect();
    }

    /// <summary>
    /// A single shared array is reused for every Continue reply, and SendControlCommand only reads
    /// from it.
    /// </summary>
    private readonly ControlCommands[] continueCommand
      = {ControlCommands.Continue};

    /// <summary>
    /// The packets of one batch are handled in order. The two flags summarise the whole batch, so
    /// DataReceived is raised at most once and at most one Continue is sent per batch.
    /// </summary>
    private void DataReceivedHandler(InboundPacket[] packets)
    {
      var hasUpdatePacket = false;
      var hasEventPacket = false;

      foreach (var packet in packets)
      {
        switch (packet.PacketType)
        {
          case InboundPacketTypes.Invalid:
            // Inside a switch, continue skips straight to the next packet in the foreach.
            continue;
          case InboundPacketTypes.Connection_State:
            ProcessConnectionStatePacket(packet);
            break;
          case InboundPacketTypes.Battle_UiInitializationData:
            ProcessUiInitializationDataPacket(packet);
            break;
          case InboundPacketTypes.Battle_Event:
            var eventType = ProcessBattleEventPacket(packet);
            if (eventType == EventTypes.BattleEnded)
            {
              // Recorded here so that the close the server makes after the battle is treated as a
              // normal disconnect.
              this.battleEnded = true;
            }

            hasEventPacket = true;
            break;
          case InboundPacketTypes.Statictics:
            ProcessStatisticsPacket(packet);
            break;
          case InboundPacketTypes.State_BattleStateUpdate:
            ProcessBattleStateUpdatePacket(packet);
            hasUpdatePacket = true;
            hasEventPacket = true;
            break;
          case InboundPacketTypes.State_MonsterStateUpdate:
            ProcessMonsterStateUpdatePacket(packet);
            hasUpdatePacket = true;
            hasEventPacket = true;
            break;
          case InboundPacketTypes.State_SkillStateUpdate:
            ProcessSkillStateUpdatePacket(packet);
            hasUpdatePacket = true;
            hasEventPacket = true;
            break;
          case InboundPacketTypes.State_AuraStateUpdate:
            ProcessAuraStateUpdatePacket(packet);
            hasUpdatePacket = true;
            hasEventPacket = true;
            break;
          case InboundPacketTypes.State_ItemStateUpdate:
            ProcessItemStateUpdatePacket(packet);
            hasUpdatePacket = true;
            hasEventPacket = true;
            break;
          case InboundPacketTypes.Battle_MasterData_GenericMonster:
            ProcessGenericMonsterMasterDataPacket(packet);
            break;
          case InboundPacketTypes.Battle_MasterData_GenericEffect:
            ProcessGenericEffectMasterDataPacket(packet);
            break;
          // Logic-view and mission updates set only the update flag, so in debug mode they do not
          // trigger a Continue on their own.
          case InboundPacketTypes.State_LogicViewUpdate:
            ProcessLogicViewUpdatePacket(packet);
            hasUpdatePacket = true;
            break;
          case InboundPacketTypes.State_MissionStateUpdate:
            ProcessMissionStateUpdatePacket(packet);
            hasUpdatePacket = true;
            break;
        }
      }

      // For example, a batch holding one Battle_Event and two MonsterStateUpdate packets raises
      // DataReceived once and, in debug mode, sends one Continue.
      if (hasUpdatePacket)
      {
        eventsFacade.RaiseDataReceived();
      }

      if (isDebug && hasEventPacket)
      {
        SendControlCommand(continueCommand);
      }
    }

    private void ProcessConnectionStatePacket(InboundPacket packet)
    {
      // The payload is a single byte cast to ConnectionStates.
      var state = (ConnectionStates) packet.ReadByte();

      eventsFacade.RaiseConnectionStateChanged(state);
    }

    private void ProcessUiInitializationDataPacket(InboundPacket packet)
    {
      // The payload is one JSON string. The master-data collections are replaced by reference, but
      // SkillEffects is only added to and is not cleared here.
      var uiInitializationData = JsonConvert.DeserializeObject<UiInitializationData>(packet.ReadString());
      var md = uiInitializationData.MasterData;

      masterData.Skills = md.Skills;
      // Builds the effect-id index that aura updates use; if two skills carry an effect with the
      // same id, the later one overwrites the earlier.
      foreach (var skillKvp in masterData.Skills)
      {
        foreach (var skillEffect in skillKvp.Value.Effects)
        {
          masterData.SkillEffects[skillEffect.Id] = skillEffect;
        }
      }

      masterData.PlayerMonsters = md.PlayerMonsters;
      masterData.EnemyMonsters = md.EnemyMonsters;
      masterData.Spirits = md.Spirits;
      masterData.Human = md.Human;
      masterData.Food = md.Food;
      masterData.Items = md.Items;
      masterData.Missions = md.Missions;

      BattleMode = uiInitializationData.BattleMode;
      BattleSize = uiInitializationData.BattleSize;
      AiMode = uiInitializationData.AiMode;
      BattleFeatures = uiInitializationData.BattleFeatures;

      // Resources, MeterType and MeterPreviousValue are passed along only through the event args
      // and are not stored on the facade.
      eventsFacade.RaiseInitialized(new InitializedEventArgs
      {
        MasterData = masterData,
        BattleMode = BattleMode,
        BattleSize = BattleSize,
        AiMode = AiMode,
        Resources = uiInitializationData.Resources,
        MeterType = uiInitializationData.MeterType,
        MeterPreviousValue = uiInitializationData.MeterPreviousValue
      });
    }

    private EventTypes ProcessBattleEventPacket(InboundPacket packet)
    {
      // The returned event type is how DataReceivedHandler detects BattleEnded.
      return eventProcessor.Process(packet);
    }

    private void ProcessStatisticsPacket(InboundPacket packet)
    {
    }

    private void ProcessBattleStateUpdatePacket(InboundPacket packet)
    {
      // Each entry is an int32 key followed by a value laid out according to that key. The server
      // must send only the keys listed below, because the value of any other key is not read past.
      while (packet.CanRead)
      {
        var propertyKey = packet.ReadInt32();
        switch (propertyKey)
        {
          case 0:
            battleEngineState.CurrentWaveNumber = packet.ReadInt32();
            break;
          case 1:
            battleEngineState.CurrentTurnNumber = packet.ReadInt32();
            break;
          case 2:
            // Ids with no monster entity yet are dropped silently and the order of the rest is
            // kept, so a monster has to be created before a wave refers to it.
            var monsterIds = packet.ReadInt32Array();
            battleEngineState.CurrentWave.Monsters =
              monsterIds.Where(id => monsterEntities.ContainsKey(id))
                .Select(id => monsterEntities[id]).ToArray();
            break;
          case 3:
            var playerPartyIds = packet.ReadInt32Array();
            battleEngineState.PlayerParty =
              playerPartyIds.Where(id => monsterEntities.ContainsKey(id))
                .Select(id => monsterEntities[id]).ToArray();
            break;
          case 5:
            battleEngineState.BattleTimeMilliseconds = packet.ReadInt32();
            break;
          case 6:
            battleEngineState.IsFreeRevivalUsed = packet.ReadBoolean();
            break;
          case 7:
            battleEngineState.IsContinuation = packet.ReadBoolean();
            break;
          case 8:
            battleEngineState.BackgroundMusicUri = packet.ReadString();
            break;
          case 9:
            // The array is reused when the level count is unchanged, so existing ChainLevel
            // objects are updated in place; when the count changes, a new array is made whose
            // slots start null.
            var numberOfLevels = packet.ReadInt32();
            if (numberOfLevels != battleEngineState.ChainLevels.Length)
            {
              battleEngineState.ChainLevels = new ChainLevel[numberOfLevels];
            }

            for (var i = 0; i < numberOfLevels; i++)
            {
              // Each level reads three int32 values and a boolean. For example, going from 3 to 4
              // levels creates a new array, and all four ChainLevel objects are then created fresh
              // by this loop.
              var chainLevel = battleEngineState.ChainLevels[i];
              if (chainLevel == null)
              {
                chainLevel = new ChainLevel();
                battleEngineState.ChainLevels[i] = chainLevel;
              }

              chainLevel.Level = packet.ReadInt32();
              chainLevel.MaxPoints = packet.ReadInt32();
              chainLevel.CurrentPoints = packet.ReadInt32();
              chainLevel.IsReady = packet.ReadBoolean();
            }

            break;
          case 10:
            // Unlike wave and party, this uses the indexer directly, so an id that has no monster
            // entity throws KeyNotFoundException.
            battleEngineState.Spirit = monsterEntities[packet.ReadInt32()];
            break;
          case 11:
            battleEngineState.Human = monsterEntities[packet.ReadInt32()];
            break;
          case 12:
            // The whole map is rebuilt. The layout is a count, then for each monster its id, a
            // connection count, and that many pairs of int32 id and byte type. For example, 1, 7,
            // 2, (9, t), (11, t) gives monster 7 two connections.
            battleEngineState.ConnectedMonsters.Clear();
            var monsterCount = packet.ReadInt32();
            for (var i = 0; i < monsterCount; i++)
            {
              var monsterId = packet.ReadInt32();
              var connectionsCount = packet.ReadInt32();
              battleEngineState.ConnectedMonsters[monsterId] = new List<ConnectedMonster>();
              for (var j = 0; j < connectionsCount; j++)
              {
                var connectedMonsterId = packet.ReadInt32();
                var connectionType = (MonsterConnectionType) packet.ReadByte();
                var connectedMonster = new ConnectedMonster();
                battleEngineState.ConnectedMonsters[monsterId].Add(connectedMonster);
                connectedMonster.ConnectionType = connectionType;
                // The connected monster must already exist; an unknown id throws here.
                connectedMonster.Monster = monsterEntities[connectedMonsterId];
              }
            }

            break;
          case 13:
            battleEngineState.RaidMaxParticipants = packet.ReadInt32();
            break;
          case 14:
            battleEngineState.RaidParticipants = packet.ReadInt32();
            break;
          case 15:
            var itemEntityIds = packet.ReadInt32Array();
            // Items and missions use the indexer, so every id must already have an entity.
            battleEngineState.Items = itemEntityIds.Select(id => itemEntities[id]).ToArray();
            break;
          case 16:
            var missionEntityIds = packet.ReadInt32Array();
            battleEngineState.Missions = missionEntityIds.Select(id => missionEntities[id]).ToArray();
            break;
        }
      }
    }

    private void ProcessMonsterStateUpdatePacket(InboundPacket packet)
    {
      // The entity id comes first, before any key and value pairs. A new entity starts with only
      // EntityId set, and each packet may carry any subset of keys.
      var entityId = packet.ReadInt32();
      MonsterState monster;
      if (!monsterEntities.ContainsKey(entityId))
      {
        monster = new MonsterState();
        monster.EntityId = entityId;
        monsterEntities[entityId] = monster;
      }
      else
      {
        monster = monsterEntities[entityId];
      }

      while (packet.CanRead)
      {
        var propertyKey = packet.ReadInt32();
        switch (propertyKey)
        {
          case 0:
            // Key 0 carries three values: the monster id, a player flag and a type byte. A
            // negative id of Monster type resolves through GenericMonsters, so the generic
            // master-data packet must come first. For example, id -3 maps to GenericMonsters[-3],
            // while id 12 with the flag false maps to EnemyMonsters[12].
            monster.MonsterId = packet.ReadInt32();
            var isPlayerMonster = packet.ReadBoolean();
            switch ((MonsterTypes) packet.ReadByte())
            {
              case MonsterTypes.Monster:
                if (monster.MonsterId < 0)
                {
                  monster.MonsterRef = masterData.GenericMonsters[monster.MonsterId];
                }
                else
                {
                  monster.MonsterRef = isPlayerMonster
                    ? masterData.PlayerMonsters[monster.MonsterId]
                    : masterData.EnemyMonsters[monster.MonsterId];
                }

                break;

              case MonsterTypes.Spirit:
                monster.MonsterRef = masterData.Spirits[monster.MonsterId];
                break;

              // The Dummy type resolves through the Human table; type values not handled here
              // leave MonsterRef as it was.
              case MonsterTypes.Dummy:
                monster.MonsterRef = masterData.Human[monster.MonsterId];
                break;
            }

            break;
          case 1:
            monster.Position.Value = packet.ReadInt32();
            break;
          case 2:
            monster.Position.Side = (BattlefieldSide) packet.ReadByte();
            break;
          case 3:
            monster.Position.LookDirection = (LookDirection) packet.ReadByte();
            break;
          case 4:
            monster.Status.HP = packet.ReadInt64();
            break;
          case 5:
            monster.Status.CurrentHP = packet.ReadInt64();
            break;
          case 6:
            monster.Status.CurrentHPPercent = packet.ReadInt32();
            break;
          case 7:
            monster.Flags = (MonsterStateFlags) packet.ReadByte();
            break;
          case 8:
            var skills = packet.ReadInt32Array();
            // Skills keep the order the server sent, and ids with no skill entity are skipped.
            monster.Skills =
              skills.Where(id => skillEntities.ContainsKey(id))
                .Select(id => skillEntities[id]).ToArray();
            break;
          case 9:
            var auraIds = packet.ReadInt32Array();
            // Auras are sorted by entity id in ascending order before unknown ids are filtered
            // out.
            monster.Auras = auraIds.OrderBy(id => id).Where(id => auraEntities.ContainsKey(id))
              .Select(id => auraEntities[id]).ToArray();
            break;
          case 10:
            monster.AttackProgress = packet.ReadInt32Nullable();
            break;
          case 11:
            monster.SpecialActionMonsterType = (SpecialActionMonsterType?) packet.ReadByteNullable();
            break;
          case 12:
            // A boolean says whether progress follows; if it does, Min, Max and Value are read in
            // that order, otherwise the progress is cleared to null.
            var hasProgress = packet.ReadBoolean();
            if (hasProgress)
            {
              monster.AiScenarioState.StageProgress = new AiScenarioProgress()
              {
                Min = packet.ReadInt32(),
                Max = packet.ReadInt32(),
                Value = packet.ReadInt32()
              };
            }
            else
            {
              monster.AiScenarioState.StageProgress = null;
            }
            break;
          case 13:
            // Cleared and refilled on every update; each entry is a type byte and three int32
            // values, and a repeated action overwrites the earlier one.
            monster.AiScenarioState.SpecialActionStageProgress.Clear();
            var count = packet.ReadInt32();
            for (var i = 0; i < count; i++)
            {
              var specialAction =  (AiScenarioSpecialAction) packet.ReadByte();
              monster.AiScenarioState.SpecialActionStageProgress[specialAction] = new AiScenarioProgress()
              {
                Min = packet.ReadInt32(),
                Max = packet.ReadInt32(),
                Value = packet.ReadInt32()
              };
            }
            
            break;
          
          case 14:
            monster.BelongsToEntityId = packet.ReadInt32Nullable();
            break;
          case 15:
            monster.ModelId = packet.ReadString();
            break;
          case 16:
            monster.Attribute = (Models.Attribute?) packet.ReadByteNullable();
            break;
          case 17:
            monster.DamageAttribute = (Models.Attribute?) packet.ReadByteNullable();
            break;
        }
      }
    }

    private void ProcessSkillStateUpdatePacket(InboundPacket packet)
    {
      // SkillRef is looked up as soon as key 0 arrives, so the UI initialization data holding
      // Skills has to be processed first or the indexer throws.
      var entityId = packet.ReadInt32();
      SkillState skillState;
      if (!skillEntities.ContainsKey(entityId))
      {
        skillState = new SkillState();
        skillState.EntityId = entityId;
        skillEntities[entityId] = skillState;
      }
      else
      {
        skillState = skillEntities[entityId];
      }

      while (packet.CanRead)
      {
        var propertyKey = packet.ReadInt32();
        switch (propertyKey)
        {
          case 0:
            skillState.SkillId = packet.ReadInt32();
            skillState.SkillRef = masterData.Skills[skillState.SkillId];
            break;
          case 1:
            // A null original id also clears the reference, so an earlier mutation link does not
            // remain.
            skillState.OriginalSkillId = packet.ReadInt32Nullable();
            if (skillState.OriginalSkillId != null)
            {
              skillState.OriginalSkillRef = masterData.Skills[(int) skillState.OriginalSkillId];
            }
            else
            {
              skillState.OriginalSkillRef = null;
            }

            break;
          case 2:
            skillState.IsMutated = packet.ReadBoolean();
            break;
          case 3:
            skillState.CooltimeProgress = packet.ReadInt32();
            break;
          case 4:
            skillState.CurrentCooltimeMilliseconds = packet.ReadInt32();
            break;
          case 5:
            skillState.IsReady = packet.ReadBoolean();
            break;
          case 6:
            skillState.SlotIndex = packet.ReadInt32();
            break;
          case 7:
            skillState.SpecialSkillType = (SpecialSkillTypes) packet.ReadByte();
            break;
        }
      }

      if (skillState.SkillRef == null)
      {
        Debug.Log("asd");
      }
    }

    private void ProcessAuraStateUpdatePacket(InboundPacket packet)
    {
      // The effect lookup prefers SkillEffects over GenericEffects for the same id; if neither
      // table has the id, Effect keeps its previous value.
      var entityId = packet.ReadInt32();
      AuraState auraState;
      if (!auraEntities.ContainsKey(entityId))
      {
        auraState = new AuraState();
        auraState.EntityId = entityId;
        auraEntities[entityId] = auraState;
      }
      else
      {
        auraState = auraEntities[entityId];
      }

      while (packet.CanRead)
      {
        var propertyKey = packet.ReadInt32();
        switch (propertyKey)
        {
          case 0:
            auraState.TurnsLeft = packet.ReadInt32Nullable();
            break;
          case 1:
            auraState.Type = (AuraTypes) packet.ReadByte();
            break;
          case 2:
            var effectId = packet.ReadInt32();
            if (masterData.SkillEffects.ContainsKey(effectId))
            {
              auraState.Effect = masterData.SkillEffects[effectId];
            }
            else if (masterData.GenericEffects.ContainsKey(effectId))
            {
              auraState.Effect = masterData.GenericEffects[effectId];
            }

            break;
          case 3:
            auraState.IsPassiveSkillEffect = packet.ReadBoolean();
            break;
          case 4:
            auraState.Flags = (AuraFlags) packet.ReadByte();
            break;
        }
      }
    }

    private void ProcessItemStateUpdatePacket(InboundPacket packet)
    {
      var entityId = packet.ReadInt32();
      ItemState itemState;
      if (!itemEntities.ContainsKey(entityId))
      {
        itemState = new ItemState();
        itemState.EntityId = entityId;
        itemEntities[entityId] = itemState;
      }
      else
      {
        itemState = itemEntities[entityId];
      }

      while (packet.CanRead)
      {
        var propertyKey = packet.ReadInt32();
        switch (propertyKey)
        {
          case 0:
            // ItemRef is resolved from the item master data at the moment the id arrives, and an
            // unknown id throws.
            itemState.ItemId = packet.ReadInt32();
            itemState.ItemRef = masterData.Items[itemState.ItemId];
            break;
          case 1:
            itemState.IsReady = packet.ReadBoolean();
            break;
          case 2:
            itemState.CooltimeProgress = packet.ReadInt32();
            break;
          case 3:
            itemState.CurrentCooltimeMilliseconds = packet.ReadInt32();
            break;
          case 4:
            itemState.CooltimeMilliseconds = packet.ReadInt32();
            break;
          case 5:
            itemState.StockLeft = packet.ReadInt32();
            break;
        }
      }
    }

    private void ProcessGenericMonsterMasterDataPacket(InboundPacket packet)
    {
      // A JSON array is merged into GenericMonsters by id; existing entries are kept unless the
      // same id arrives again.
      var monsters = JsonConvert.DeserializeObject<Monster[]>(packet.ReadString());
      foreach (var monster in monsters)
      {
        masterData.GenericMonsters[monster.Id] = monster;
      }
    }

    private void ProcessGenericEffectMasterDataPacket(InboundPacket packet)
    {
      // Generic effects are merged the same way and are the fallback table for aura effects.
      var effects = JsonConvert.DeserializeObject<SkillEffect[]>(packet.ReadString());
      foreach (var effect in effects)
      {
        masterData.GenericEffects[effect.Id] = effect;
      }
    }

    private void ProcessMissionStateUpdatePacket(InboundPacket packet)
    {
      // Missions are keyed by mission id rather than by a separate entity id. MissionRef is
      // resolved only when the state is first created, and later packets change only the two
      // flags.
      var missionId = packet.ReadInt32();
      MissionState missionState;
      if (!missionEntities.ContainsKey(missionId))
      {
        missionState = new MissionState
        {
          MissionId = missionId,
          MissionRef = masterData.Missions[missionId]
        };
        missionEntities[missionId] = missionState;
      }
      else
      {
        missionState = missionEntities[missionId];
      }

      while (packet.CanRead)
      {
        var propertyKey = packet.ReadInt32();
        switch (propertyKey)
        {
          case 0:
            missionState.IsCompleted = packet.ReadBoolean();
            break;
          case 1:
            missionState.IsFailed = packet.ReadBoolean();
            break;
        }
      }
    }

    private void ProcessLogicViewUpdatePacket(InboundPacket packet)
    {
      // Every value here is nullable, and a null value clears the field in the logic view.
      while (packet.CanRead)
      {
        var propertyKey = packet.ReadInt32();
        switch (propertyKey)
        {
          case 0:
            logicStateView.AiScenarioUntilUseSpecialSkillTurn = packet.ReadInt32Nullable();
            break;
          
          case 1:
            logicStateView.TimeBattleTimeLeftMilliseconds = packet.ReadInt32Nullable();
            break;
          case 2:
            logicStateView.PhaseTurnTimeLeftMilliseconds = packet.ReadInt32Nullable();
            break;
          case 3:
            logicStateView.RaidTurnTimeLeftMilliseconds = packet.ReadInt32Nullable();
            break;
          case 4:
            logicStateView.MeterCurrentValue = packet.ReadInt64Nullable();
            break;
        }
      }
    }

    public void DropConnection()
    {
      // Unlike Stop, this does not set isDisconnecting, so how the close is reported depends only
      // on battleEnded and the close status.
      connection.Disconnect();
    }

    private void SendControlCommand(IList<ControlCommands> commands)
    {
      // Each command goes into its own Battle_ControlCommand packet as a single byte, and all the
      // packets are handed to Send in one call, keeping their order.
      var packets = new OutboundPacket[commands.Count];
      for (var i = 0; i < commands.Count; i++)
      {
        var packet = new OutboundPacket(OutboundPacketTypes.Battle_ControlCommand, 4);
        packet.Write((byte) commands[i]);
        packets[i] = packet;
      }
      
      connection.Send(packets);
    }

    private class Reconnector
    {
      private readonly BattleEngineFacade battleEngineFacade;
      /// <summary>
      /// The normal disconnect callback is saved here and put back once the reconnect observable
      /// emits.
      /// </summary>
      private Connection.OnDisconnectedHandler originalOnDisconnectedHandler;
      private int retryCount;
      /// <summary>
      /// The delay before the next retry starts at one second and grows on each unexpected close.
      /// </summary>
      private TimeSpan reconnectTimeout;

      public Reconnector(BattleEngineFacade battleEngineFacade)
      {
        this.battleEngineFacade = battleEngineFacade;
      }

      public IObservable<bool> Reconnect()
      {
        // The body runs on subscription, so the callback swap and the first attempt happen only
        // once the caller subscribes.
        return Observable.Create<bool>(observer =>
        {
          originalOnDisconnectedHandler = battleEngineFacade.connection.OnDisconnected;
          reconnectTimeout = TimeSpan.FromSeconds(1);
          
          // While a reconnect is in progress, closes are handled here instead of by
          // DisconnectedHandler. An expected close ends the sequence with false, and any other
          // close schedules another TryReconnect after the current delay.
          battleEngineFacade.connection.OnDisconnected = (closeStatus, message) =>
          {
            if (battleEngineFacade.battleEnded || battleEngineFacade.isDisconnecting || (closeStatus == WebSocketCloseStatus.NormalClosure))
            {
              battleEngineFacade.eventsFacade.RaiseDisconnected();
              observer.OnNext(false);
              observer.OnCompleted();
            }
            else
            {
              Observable.Timer(reconnectTimeout).Take(1).Subscribe(_ => { TryReconnect(observer); });
              // The delays run 1 s, 2 s, 4 s and then 5 s for every later retry.
              reconnectTimeout = GetNextReconnectTimeout(reconnectTimeout);
            }
          };
          // The first attempt starts immediately, without a delay.
          TryReconnect(observer);
          return Disposable.Create(() => { });
        }).Do(_ =>
        {
          battleEngineFacade.connection.OnDisconnected = originalOnDisconnectedHandler;
          originalOnDisconnectedHandler = null;
          retryCount = 0;
        });
      }

      /// <summary>
      /// Each call emits exactly one value and then completes, unless an attempt is actually
      /// started. Further attempts come only from the replaced disconnect callback while it is
      /// installed.
      /// </summary>
      private void TryReconnect(IObserver<bool> observer)
      {
        if (battleEngineFacade.connection == null)
        {
          battleEngineFacade.eventsFacade.RaiseDisconnected();
          Debug.Log("BattleEngineFacade: retry failed no connection");
          observer.OnNext(false);
          observer.OnCompleted();
          return;
        }

        // The count is checked before it is incremented, so attempts numbered 1 to 21 can run and
        // the 22nd call gives up.
        if (retryCount > 20)
        {
          battleEngineFacade.eventsFacade.RaiseDisconnected();
          Debug.Log("BattleEngineFacade: retry failed no retries left");
          observer.OnNext(false);
          observer.OnCompleted();
          return;
        }

        retryCount++;
        if (retryCount == 1)
        {
          // Reconnecting is raised only on the first attempt of a sequence, not on each retry.
          battleEngineFacade.eventsFacade.RaiseReconnecting();
        }

        Debug.Log($"BattleEngineFacade: reconnecting {retryCount}");
        battleEngineFacade.connection.Reconnect().Subscribe(success =>
        {
          if (success)
          {
            Debug.Log("BattleEngineFacade: reconnected");
            retryCount = 0;
            observer.OnNext(true);
            observer.OnCompleted();
            // After a successful reconnect, PrepareForStart is sent again, just as after the first
            // connect.
            battleEngineFacade.SendControlCommand(new[] {ControlCommands.PrepareForStart});
          }
          else
          {
            Debug.Log("BattleEngineFacade: retry failed reconnect failed");
            observer.OnNext(false);
            observer.OnCompleted();
            battleEngineFacade.eventsFacade.RaiseDisconnected();
          }
        });
      }

      private TimeSpan GetNextReconnectTimeout(TimeSpan currentTimeout)
      {
        // The delay doubles and is capped at 5000 ms; for example, 4000 ms would double to 8000 ms
        // and is cut back to 5000 ms.
        var nextInMilliseconds = currentTimeout.TotalMilliseconds * 2;
        if (nextInMilliseconds > 5000)
        {
          nextInMilliseconds = 5000;
        }
        
        return TimeSpan.FromMilliseconds(nextInMilliseconds);
      }
    }
  }
}
