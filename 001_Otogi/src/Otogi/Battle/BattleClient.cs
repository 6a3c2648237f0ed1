/*
 * Runs a battle scene by bridging an event-driven battle engine to the Unity presentation layer.
 * SceneAwake chains loading, model setup, quest data, the engine's Initialized event and asset
 * loading into one UniRx pipeline, and starts the engine at its end. Once the engine runs, most
 * engine event handlers do not draw anything; they lazily create currentEventContext and record
 * converted arguments in it. BattleEngine_UpdateEnd then moves that context onto the eventContexts
 * queue and lets the EventProcessor play it back. A few handlers, such as chain-skill,
 * cheated-death and stamp events, act at once instead of being buffered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Arms;
using Lanvinex.BattleEngine;
using Lanvinex.BattleEngine.Events;
using Lanvinex.BattleEngine.Events.SpecialAction;
using Lanvinex.BattleEngine.Models;
using UniRx;
using UnityEngine;
using Otogi.Battle.EventHandles;
using Otogi.Battle.Managements;
using Otogi.Battle.Objects;

namespace Otogi.Battle
{
	/// <summary>
	/// Scene controller for one battle. The serialized managers must be assigned in the inspector,
	/// because SceneAwake hands them to the initialization manager before anything else runs.
	/// </summary>
	public class BattleClient : SceneBase
	{
		//インタフェースや定数などもろもろ使う
		//-----------------------------------------------
		// MonoBehaviour側
		[SerializeField]
		private BattleObjectManager objectManager = null;
		[SerializeField]
		private BattleSpriteManager spriteManager = null;
		//-----------------------------------------------

		// 今のスクリプト
		private BattleEngineFacade battleEngine;
		/// <summary>
		/// Shared hub passed to every manager and event helper; most of the state that handlers
		/// read and write lives here rather than in this class.
		/// </summary>
		private BattleClientApi api;
		/// <summary>
		/// Supplies the per-event converters that turn engine event arguments into the values
		/// stored in an EventContext.
		/// </summary>
		private BattleClientEventApi battleClientEventApi;
		/// <summary>
		/// Created first in SceneAwake; it owns the loading steps and the engine, API and UI
		/// objects that the later steps pick up.
		/// </summary>
		private BattleInitializationManager battleInitializationManager;
		/// <summary>
		/// Contexts waiting to be played back, oldest first. It stays null until
		/// BattleEngine_BeforeBattleStart creates it, so enqueuing handlers depend on that event
		/// having fired first.
		/// </summary>
		private Queue<EventContext> eventContexts;
		/// <summary>
		/// Context that gathers every buffered event of the current engine update. Handlers create
		/// it on demand, and BattleEngine_UpdateEnd enqueues it and sets it back to null, so one
		/// context matches one update.
		/// </summary>
		private EventContext currentEventContext;
		/// <summary>
		/// Created in SceneAwake only on the non-reconnection path; UpdateEnd checks it for null
		/// before use.
		/// </summary>
		private EventProcessor eventProcessor;
		/// <summary>
		/// UI objects fetched near the end of SceneAwake; DataReceived, BeforeBattleStart and the
		/// stamp handler read them.
		/// </summary>
		private BattleTurnTimerObject battleTurnTimerObject;
		private BattleTimeAttackObject battleTimeAttackObject;
		private BattleStampObject battleStampObject;
		public BattleHelpPanelWindow HelpPopUp;

		/// <summary>
		/// Run flags kept on api.CurrentStatus. BeforeBattleStart sets IsStopUpdate to true only
		/// when the battle mode is Tutorial.
		/// </summary>
		public class Status
		{
			public bool IsComplete
			{
				get;
				set;
			}

			public bool IsStopUpdate
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Arguments the previous scene passes as the context object to SceneAwake, which throws if
		/// the context is missing or of another type.
		/// </summary>
		public class SceneStartParameters
		{
			public int BattleId
			{
				get;
				set;
			}

			public int LocationId
			{
				get;
				set;
			}

			public int QuestId
			{
				get;
				set;
			}

			public int PartyCategoryId
			{
				get;
				set;
			}

			/// <summary>
			/// Nullable, so a battle can be started with no helper at all.
			/// </summary>
			public int? HelperId
			{
				get;
				set;
			}

			public bool IsParticipation
			{
				get;
				set;
			}

			public bool IsRaid
			{
				get;
				set;
			}

			public bool IsSummoner
			{
				get;
				set;
			}

			public bool CanLoop
			{
				get;
				set;
			}

			public object SceneContext
			{
				get;
				set;
			}

			public string NextScene
			{
				get;
				set;
			}

			/// <summary>
			/// Filled in from the engine's Initialized event arguments, so any value the caller
			/// sets is replaced once the battle loads.
			/// </summary>
			public BattleSizes BattleSize
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Builds and subscribes the whole loading pipeline, which is tied to this component's
		/// lifetime through AddTo(this). Order: create the APIs and check the parameters,
		/// initialize models, set manager parameters, load the quest, start the loading screen,
		/// load the battle and wait for Initialized. Then, unless reconnecting, load assets, bump
		/// the progress bar, wait frames, stop the loading screen, play BGM, create objects and
		/// start the engine. Every SelectMany waits for the previous observable, so a step never
		/// starts before the previous load has emitted.
		/// </summary>
		public override void SceneAwake(object context, object result, Transition transition)
		{
			battleInitializationManager = new BattleInitializationManager();

			// Holds the one-time event registration; the Initialized handler calls it and then
			// replaces it with a no-op.
			Action onCompleted = null;
			battleInitializationManager.InitializeLoadingSequence(objectManager).Do(_ =>
			{
				this.api = this.battleInitializationManager.GetBattleClientApi(objectManager, spriteManager);
				this.battleClientEventApi = this.battleInitializationManager.GetBattleClientEventApi(this.api);
				this.api.EventApi = this.battleClientEventApi;
				// An `as` cast, so a context of any other type gives null and the
				// ArgumentException below stops the pipeline.
				this.api.BattleClientInterface.SceneStartParameters = context as SceneStartParameters;
				if (this.api.BattleClientInterface.SceneStartParameters == null)
				{
					// NOTE: SceneStartParametersが無いと動けない
					throw new ArgumentException();
				}
				// Copies the current user's id and name from the global data atom into static
				// fields before any battle model is built.
				Global.UserID = GlobalDataManager.Instance.Atom.Value.UUserId;
				Global.UserName = GlobalDataManager.Instance.Atom.Value.Name;
			}).SelectMany(_ => battleInitializationManager.InitializeBattleModels(this.api))
				.Do(_ => this.battleInitializationManager.SetBattleManagerParamaters())
				.SelectMany(_ => battleInitializationManager.LoadQuestData(this.api.BattleApiManager))
				.SelectMany(_ => battleInitializationManager.StartLoadingSequence())
				.SelectMany(_ =>
				{
					// The engine only exists after the loading sequence has started, so the API
					// receives it here and not earlier.
					this.battleEngine = battleInitializationManager.GetBattleEngine();
					this.api.BattleEngine = battleEngine;
					onCompleted = () => this.RegisterEvents() ;
                  
					// Wraps the engine's Initialized event as an observable so the rest of the
					// chain waits for it. The subscription returns an empty disposable and never
					// completes; each later Initialized event would push another value downstream.
					return Observable.Create<InitializedEventArgs>(observer =>
					{
						// Copies the initialization results into the API: battle speed from the
						// global config, id, state, master data, size, AI mode, battle mode and
						// the engine's action delegates. Later handlers read these values.
						EventHandler<InitializedEventArgs> initializedEventhandler = (s, e) =>
						{
							// The first Initialized event registers all engine handlers and then
							// swaps onCompleted for a no-op. A repeat Initialized therefore cannot
							// subscribe every handler a second time, which would make each event
							// be buffered twice.
							onCompleted();
							onCompleted = () => { };
                            
							this.api.BattleSpeed = Global.BattleMng.Config.Speed;
							this.api.BattleId = this.battleInitializationManager.InfoModel.Id;
							this.api.BattleState = this.battleEngine.BattleState;
							this.api.MasterData = e.MasterData;
							this.api.BattleSize = e.BattleSize;
							// Writes the engine's size back into the start parameters, so anything
							// reading them later sees the loaded value.
							this.api.BattleClientInterface.SceneStartParameters.BattleSize = this.api.BattleSize;
							this.api.AiMode = e.AiMode;
							this.api.BattleMode = e.BattleMode;
							this.api.ApiFacade = this.battleEngine.Api;
							Global.BattleMng.BattleId = this.battleInitializationManager.InfoModel.Id;
							Global.BattleMng.BattleBackgroundId = this.battleInitializationManager.InfoModel.BattleBackgroundId;
							this.api.UseApItem = this.battleEngine.Api.Action.UseApItem;
							this.api.EndWaveTransition = this.battleEngine.Api.Action.EndWaveTransition;
							this.api.EndTurnTransition = this.battleEngine.Api.Action.EndTurnTransition;
							this.api.RecordedDamage = e.MeterPreviousValue;
							observer.OnNext(e);
						};
						// Both handlers are attached before LoadBattle is called, so an
						// Initialized or NetworkError raised during loading is not missed.
						// NetworkError is attached here rather than in RegisterEvents, but
						// UnregisterEvents removes it with the rest.
						this.battleEngine.Events.Initialized += initializedEventhandler;
						this.battleEngine.Events.NetworkError += BattleEngine_NetworkError;
						// Subscribes only to trigger the load; completion is reported through the
						// Initialized event above, not through this observable.
						this.battleEngine.LoadBattle(this.battleInitializationManager.InfoModel.AccessToken).Subscribe();
						return Disposable.Empty;
					});
				})
				.Do(_ =>
				{
					// On reconnection the engine starts at once and the Where below ends the
					// chain. Asset loading, the loading-screen steps and object creation are then
					// skipped.
					if (api.Reconnection)
					{
						this.battleEngine.Start();
					}
				})
				.Where(_ => !api.Reconnection)
				.Do(_ => { this.eventProcessor = new EventProcessor(this.api, this.battleClientEventApi); this.api.EventProcessor = this.eventProcessor; })
				.SelectMany(eventArgument =>
				{
					// Loads assets, character bust shots and stamps in parallel; the chain
					// continues once all three observables have completed.
					return Observable.WhenAll(
						this.battleInitializationManager.LoadAssets(this.api, eventArgument.MasterData, eventArgument.Resources),
					    this.battleInitializationManager.LoadCharactersBustshots(this.api, eventArgument.MasterData),
					    this.battleInitializationManager.LoadStamps(this.api));
				}).Do(_ =>
				{
					this.battleInitializationManager.SetEffectsVolume();
				})
				.Do(_ =>
				{
					// Raises the loading bar to at least 0.8 but never lowers it: 0.5 becomes 0.8,
					// while 0.9 stays 0.9.
					if (SingletonMonoBehaviour<NowLoadingManager>.Instance.ProgressPercent < 0.8f)
					{
						SingletonMonoBehaviour<NowLoadingManager>.Instance.ProgressPercent = 0.8f;
					}
				})
				.DelayFrame(5, FrameCountType.Update)
		        .Do(_ =>
		        {
		            // Runs five Update frames after the progress bump; the next step waits five
		            // more frames before the first wave's BGM starts.
		            this.battleInitializationManager.StopLoadingSequence();
		        })
				.DelayFrame(5, FrameCountType.Update)
				.Do(_ =>
				{
					this.battleInitializationManager.PlayFirstWaveBGM();
				})
				.Do(_ =>
				{
					// Battle objects are created after assets are loaded, and the turn-timer,
					// time-attack and stamp objects are fetched right after, so they exist before
					// the engine starts.
					api.BattleObjectManager.InitializeObjects(api);
				})
				.Do(_ =>
				{
					battleTurnTimerObject = battleInitializationManager.GetTurnTimerObject(api);
					battleTimeAttackObject = battleInitializationManager.GetTimeAttackObject(api);
					battleStampObject = battleInitializationManager.GetStampObject(api);
				})
				.Do(_ =>
				{
					// The engine starts only after the loading overlay is hidden. Engine events
					// that follow, such as BeforeBattleStart, can rely on every object from the
					// steps above.
					SingletonMonoBehaviour<NowLoadingManager>.Instance.Hide(NowLoadingManager.Priority.SceneChange);
					this.battleEngine.Start();
				})
                .Subscribe()
				.AddTo(this);
		}

		/// <summary>
		/// Reports the scene as initialized at once and completes the subject. The actual loading
		/// continues in the pipeline built in SceneAwake.
		/// </summary>
		public override void SceneStart(Subject<Unit> onSceneInitialized)
		{
			onSceneInitialized.OnNext(Unit.Default);
			onSceneInitialized.OnCompleted();
		}

		/// <summary>
		/// Teardown: saves user preferences, disposes subscriptions tied to api.AutoDisposable,
		/// removes the global UI handlers added in BeforeBattleStart, turns the main camera back
		/// on, clears the object pools and detaches the engine events.
		/// </summary>
		private void OnDestroy()
		{
			api.BattleUserInfoManager.UpdateUserPreferences();
			// Also disposes the result processing and phase drawing subscriptions added in the
			// event handlers below.
			api.AutoDisposable.Dispose();

			Global.gUI.UserDataUpdated -= api.BattleWindowManager.UserDataUpdated;
			Global.gUI.UserDataUpdateRequested -= api.BattleWindowManager.UserDataUpdateRequested;
			// Reverses the SetMainCamera(false) call made in BeforeBattleStart.
			api.BattleClientInterface.SetMainCamera(true);
			api.BattleEffectManager.RemovePool();
			api.BattleChainSkillManager.RemovePool();
			api.BattleDamageManager.RemovePool();

			// Uses battleEngine, which OnApplicationQuit may already have set to null.
			UnregisterEvents();

		}

		/// <summary>
		/// When the application quits, stops the engine and drops the reference; the null check
		/// makes a second call do nothing.
		/// </summary>
		private void OnApplicationQuit()
		{
			if (battleEngine != null)
			{
				battleEngine.Stop();
				battleEngine = null;
			}
		}
		#region register Events
		/// <summary>
		/// Subscribes every buffered or immediate handler. It runs once, from the first Initialized
		/// event. Each += here has a matching -= in UnregisterEvents, which also removes
		/// NetworkError.
		/// </summary>
		private void RegisterEvents()
		{
			this.battleEngine.Events.UpdateEnd += this.BattleEngine_UpdateEnd;
			this.battleEngine.Events.TimeFrozen += this.BattleEngine_TimeFrozen;
			this.battleEngine.Events.TimeUnfrozen += this.BattleEngine_TimeUnfrozen;
			this.battleEngine.Events.DataReceived += this.BattleEngine_DataReceived;
			this.battleEngine.Events.SkillEnqueued += this.BattleEngine_SkillEnqueued;
			this.battleEngine.Events.ChainSkillEnqueued += this.BattleEngine_ChainBattleEngine_SkillEnqueued;
			this.battleEngine.Events.ConnectionDropped += this.BattleEngine_ConnectionDropped;
			//ミッションイベント
			this.battleEngine.Events.MissionCompleted += this.BattleEngine_MissionCompleted;
			this.battleEngine.Events.MissionFailed += this.BattleEngine_MissionFailed;
			this.battleEngine.Events.PlayerAlmostVictorious += this.Events_PlayerAlmostVictorious;

			this.battleEngine.Events.BeforeBattleStart += this.BattleEngine_BeforeBattleStart;
			this.battleEngine.Events.BattleStarted += this.BattleEngine_BattleStarted;
			this.battleEngine.Events.BattleEnded += this.BattleEngine_BattleEnded;
			this.battleEngine.Events.PlayerAlmostDefeated += this.BattleEngine_PlayerAlmostDefeated;

			this.battleEngine.Events.MonsterSpawned += this.BattleEngine_MonsterSpawned;
			this.battleEngine.Events.WaveStarted += this.BattleEngine_WaveStarted;
			this.battleEngine.Events.WaveEnded += this.BattleEngine_WaveEnded;

			this.battleEngine.Events.TurnStarted += this.BattleEngine_TurnStarted;
			this.battleEngine.Events.TurnEnded += this.BattleEngine_TurnEnded;

			this.battleEngine.Events.MonsterAttacked += this.BattleEngine_MonsterAttacked;
			this.battleEngine.Events.MonsterAttackFailed += this.BattleEngine_MonsterAttackFailed;
			this.battleEngine.Events.SkillUsed += this.BattleEngine_SkillUsed;
			this.battleEngine.Events.SkillReady += this.BattleEngine_SkillReady;
			this.battleEngine.Events.ChainSkillUsed += this.BattleEngine_ChainSkillUsed;
			this.battleEngine.Events.MonsterCheatedDeath += this.BattleEngine_MonsterCheatedDeath;
			this.battleEngine.Events.ApItemUsed += this.BattleEngine_ApItemUsed;
			this.battleEngine.Events.ItemUsed += this.BattleEngine_ItemUsed;
			this.battleEngine.Events.SpecialActionMonsterSummoned += this.BattleEngine_SpecialActionMonsterSummoned;
			this.battleEngine.Events.SkillMutationChanged += this.BattleEngine_SkillMutationChanged;
			this.battleEngine.Events.MonsterDelayedDamage += this.BattleEngine_MonsterDelayedDamage;
			this.battleEngine.Events.MonsterDelayedHealing += this.BattleEngine_MonsterDelayedHealing;
			this.battleEngine.Events.MonsterDelayedCooltimeModified += this.BattleEngine_MonsterDelayedCooltimeModified;
			this.battleEngine.Events.AuraEnded += this.BattleEngine_AuraEnded;
			this.battleEngine.Events.PhaseChanged += this.BattleEngine_PhaseChanged;
			this.battleEngine.Events.MonsterModelChanged += this.BattleEngine_MonsterModelChanged;
			this.battleEngine.Events.MonsterAttributeChanged += this.BattleEngine_MonsterAttributeChanged;
			this.battleEngine.Events.MonsterExploded += this.BattleEngine_MonsterExploded;
			this.battleEngine.Events.MonsterPartDestroyed += this.BattleEngine_MonsterPartDestroyed;
			this.battleEngine.Events.SpecialSkillTurnLeftChanged += this.BattleEngine_SpecialSkillTurnLeftChanged;
			this.battleEngine.Events.SpecialActionFinishingMoveShieldApplied += this.BattleEngine_SpecialActionFinishingMoveShieldApplied;
			this.battleEngine.Events.SpecialActionFinishingMoveShieldBroken += this.BattleEngine_SpecialActionFinishingMoveShieldBroken;
			this.battleEngine.Events.SpecialActionFinishingMoveShieldEnded += this.BattleEngine_SpecialActionFinishingMoveShieldEnded;
			this.battleEngine.Events.SpecialActionCageApplied += this.BattleEngine_SpecialActionCageApplied;
			this.battleEngine.Events.SpecialActionCageBroken += this.BattleEngine_SpecialActionCageBroken;
			this.battleEngine.Events.SpecialPhaseChanged += this.Events_SpecialPhaseChanged;
			this.battleEngine.Events.MonsterLootDropped += this.BattleEngine_MonsterLootDropped;
			this.battleEngine.Events.ParticipantsUpdated += this.BattleEngine_ParticipantsUpdated;
			this.battleEngine.Events.ParticipantsSentStamps += this.BattleEngine_ParticipantsSentStamps;
			this.battleEngine.Events.Synchronized += this.BattleEngine_Synchronized;
			this.battleEngine.Events.MonsterStageTransitioned += this.BattleEngine_MonsterStageTransitioned;
			this.battleEngine.Events.SpecialActionEnragedModeStateChanged += this.BattleEngine_SpecialEnrageModeStateChanged;
			this.battleEngine.Events.ChainSkillFailed += this.BattleEngine_ChainSkillFailed;
		    this.battleEngine.Events.SharedHpMonsterHpChanged += this.BattleEngine_SharedHpMonsterHpChanged;
        }

		/// <summary>
		/// Detaches every handler from RegisterEvents plus NetworkError. BattleEngine_UpdateEnd
		/// calls it once the battle has ended, and OnDestroy calls it again on teardown.
		/// </summary>
		private void UnregisterEvents()
		{
			this.battleEngine.Events.UpdateEnd -= this.BattleEngine_UpdateEnd;
			this.battleEngine.Events.TimeFrozen -= this.BattleEngine_TimeFrozen;
			this.battleEngine.Events.TimeUnfrozen -= this.BattleEngine_TimeUnfrozen;
			this.battleEngine.Events.DataReceived -= this.BattleEngine_DataReceived;
			this.battleEngine.Events.SkillEnqueued -= this.BattleEngine_SkillEnqueued;
			this.battleEngine.Events.ChainSkillEnqueued -= this.BattleEngine_ChainBattleEngine_SkillEnqueued;
			this.battleEngine.Events.ConnectionDropped -= this.BattleEngine_ConnectionDropped;
			//ミッションイベント
			this.battleEngine.Events.MissionCompleted -= this.BattleEngine_MissionCompleted;
			this.battleEngine.Events.MissionFailed -= this.BattleEngine_MissionFailed;
			this.battleEngine.Events.PlayerAlmostVictorious -= this.Events_PlayerAlmostVictorious;
			this.battleEngine.Events.NetworkError -= this.BattleEngine_NetworkError;

			this.battleEngine.Events.BeforeBattleStart -= this.BattleEngine_BeforeBattleStart;
			this.battleEngine.Events.BattleStarted -= this.BattleEngine_BattleStarted;
			this.battleEngine.Events.BattleEnded -= this.BattleEngine_BattleEnded;
			this.battleEngine.Events.PlayerAlmostDefeated -= this.BattleEngine_PlayerAlmostDefeated;

			this.battleEngine.Events.MonsterSpawned -= this.BattleEngine_MonsterSpawned;
			this.battleEngine.Events.WaveStarted -= this.BattleEngine_WaveStarted;
			this.battleEngine.Events.WaveEnded -= this.BattleEngine_WaveEnded;

			this.battleEngine.Events.TurnStarted -= this.BattleEngine_TurnStarted;
			this.battleEngine.Events.TurnEnded -= this.BattleEngine_TurnEnded;

			this.battleEngine.Events.MonsterAttacked -= this.BattleEngine_MonsterAttacked;
			this.battleEngine.Events.MonsterAttackFailed -= this.BattleEngine_MonsterAttackFailed;
			this.battleEngine.Events.SkillUsed -= this.BattleEngine_SkillUsed;
			this.battleEngine.Events.SkillReady -= this.BattleEngine_SkillReady;
			this.battleEngine.Events.ChainSkillUsed -= this.BattleEngine_ChainSkillUsed;
			this.battleEngine.Events.MonsterCheatedDeath -= this.BattleEngine_MonsterCheatedDeath;
			this.battleEngine.Events.ApItemUsed -= this.BattleEngine_ApItemUsed;
			this.battleEngine.Events.ItemUsed -= this.BattleEngine_ItemUsed;
			this.battleEngine.Events.SpecialActionMonsterSummoned -= this.BattleEngine_SpecialActionMonsterSummoned;
			this.battleEngine.Events.SkillMutationChanged -= this.BattleEngine_SkillMutationChanged;
			this.battleEngine.Events.MonsterDelayedDamage -= this.BattleEngine_MonsterDelayedDamage;
			this.battleEngine.Events.MonsterDelayedHealing -= this.BattleEngine_MonsterDelayedHealing;
			this.battleEngine.Events.MonsterDelayedCooltimeModified -= this.BattleEngine_MonsterDelayedCooltimeModified;
			this.battleEngine.Events.AuraEnded -= this.BattleEngine_AuraEnded;
			this.battleEngine.Events.PhaseChanged -= this.BattleEngine_PhaseChanged;
			this.battleEngine.Events.MonsterModelChanged -= this.BattleEngine_MonsterModelChanged;
			this.battleEngine.Events.MonsterAttributeChanged -= this.BattleEngine_MonsterAttributeChanged;
			this.battleEngine.Events.MonsterExploded -= this.BattleEngine_MonsterExploded;
			this.battleEngine.Events.MonsterPartDestroyed -= this.BattleEngine_MonsterPartDestroyed;
			this.battleEngine.Events.SpecialSkillTurnLeftChanged -= this.BattleEngine_SpecialSkillTurnLeftChanged;
			this.battleEngine.Events.SpecialActionFinishingMoveShieldApplied -= this.BattleEngine_SpecialActionFinishingMoveShieldApplied;
			this.battleEngine.Events.SpecialActionFinishingMoveShieldBroken -= this.BattleEngine_SpecialActionFinishingMoveShieldBroken;
			this.battleEngine.Events.SpecialActionFinishingMoveShieldEnded -= this.BattleEngine_SpecialActionFinishingMoveShieldEnded;
			this.battleEngine.Events.SpecialActionCageApplied -= this.BattleEngine_SpecialActionCageApplied;
			this.battleEngine.Events.SpecialActionCageBroken -= this.BattleEngine_SpecialActionCageBroken;
			this.battleEngine.Events.SpecialPhaseChanged -= this.Events_SpecialPhaseChanged;
			this.battleEngine.Events.MonsterLootDropped -= this.BattleEngine_MonsterLootDropped;
			this.battleEngine.Events.ParticipantsUpdated -= this.BattleEngine_ParticipantsUpdated;
			this.battleEngine.Events.ParticipantsSentStamps -= this.BattleEngine_ParticipantsSentStamps;
			this.battleEngine.Events.Synchronized -= this.BattleEngine_Synchronized;
			this.battleEngine.Events.MonsterStageTransitioned -= this.BattleEngine_MonsterStageTransitioned;
			this.battleEngine.Events.SpecialActionEnragedModeStateChanged -= this.BattleEngine_SpecialEnrageModeStateChanged;
			this.battleEngine.Events.ChainSkillFailed -= this.BattleEngine_ChainSkillFailed;
			this.battleEngine.Events.SharedHpMonsterHpChanged -= this.BattleEngine_SharedHpMonsterHpChanged;
		}

        #region Mission
		/// <summary>
		/// Failed and completed missions share one list in the context, so both outcomes reach the
		/// processor in the order they were raised within the update.
		/// </summary>
		private void BattleEngine_MissionFailed(object sender, MissionEventArgs eventArguments)
		{
			if (currentEventContext == null)
			{
				currentEventContext = new EventContext();
			}

			currentEventContext.MissionStateChanged.Add(BattleMissionStateChangedEvent.CreateContextArguments(eventArguments));
		}

		private void BattleEngine_MissionCompleted(object sender, MissionEventArgs eventArguments)
		{
			if (currentEventContext == null)
			{
				currentEventContext = new EventContext();
			}

			currentEventContext.MissionStateChanged.Add(BattleMissionStateChangedEvent.CreateContextArguments(eventArguments));
		}

		/// <summary>
		/// A single slot, so if this is raised more than once in one update, only the last
		/// arguments remain.
		/// </summary>
		private void Events_PlayerAlmostVictorious(object sender, EventArgs eventArguments)
		{
			if (currentEventContext == null)
			{
				currentEventContext = new EventContext();
			}

			currentEventContext.AlmostVictoriousArguments = BattleAlmostVictoriousEvent.CreateContextArguments(eventArguments);
		}
		#endregion

		/// <summary>
		/// Bypasses currentEventContext. A fresh context flagged as dropped is queued and the
		/// processor runs synchronously until the queue is empty. The loop ends only because Update
		/// removes contexts from the queue, and any contexts already waiting are processed here
		/// first.
		/// </summary>
		private void BattleEngine_ConnectionDropped(object sender, EventArgs e)
		{
			EventContext eventContext = new EventContext();
			eventContext.ConnectionDropped = true;
			eventContexts.Enqueue(eventContext);
			while (eventContexts.Count > 0)
			{
				eventProcessor.Update(eventContexts);
			}
		}

		/// <summary>
		/// Runs the chain-skill object at once instead of buffering the event for the next
		/// UpdateEnd.
		/// </summary>
		private void BattleEngine_ChainBattleEngine_SkillEnqueued(object sender, EventArgs e)
		{
			var battleobject = api.BattleObjectManager.GetBattleChainSkillObject();

			battleobject.Execute();
		}

		/// <summary>
		/// Finds the card whose SkillState is the enqueued skill among the monster's card box
		/// children and plays it with both flags false. An unknown monster or a missing card
		/// returns without doing anything.
		/// </summary>
		private void BattleEngine_SkillEnqueued(object sender, SkillEventArgs e)
		{
			BattleObjectManager.MonsterPositionData monsterData =
				api.BattleMonsterManager.GetMonsterPositionData(e.Monster);

			if (monsterData == null)
			{
				return;
			}

			BattleSkillCardObject battleSkillCardObject = null;
			foreach (Transform t in monsterData.SkillData.CardBox)
			{
				BattleSkillCardObject battleSkillCardObjectComponent = t.GetComponent<BattleSkillCardObject>();
				// Children without the card component are skipped; the first match ends the
				// search, so duplicate cards for one skill use only the first.
				if (battleSkillCardObjectComponent != null && battleSkillCardObjectComponent.SkillState == e.Skill)
				{
					battleSkillCardObject = battleSkillCardObjectComponent;
					break;
				}
			}

			if (battleSkillCardObject == null)
			{
				return;
			}

			this.api.BattleSkillCardManager.useSkillCard(e.Monster, battleSkillCardObject, false, false);
		}

		/// <summary>
		/// Called whenever engine data arrives. It refreshes the time-attack clock when that
		/// feature bit is set, then updates mode-specific UI.
		/// </summary>
		private void BattleEngine_DataReceived(object sender, EventArgs e)
		{
			#region LoopTimeAttack
			// Bit-flag test: true only when the ShowBattleTimeLeftClock bit is set, whatever other
			// features are enabled.
			if ((this.api.BattleEngine.BattleFeatures & BattleFeatures.ShowBattleTimeLeftClock) == BattleFeatures.ShowBattleTimeLeftClock)
			{
				this.battleTimeAttackObject.Set(this.battleEngine.Api.Time.BattleTimeLeft);
			}
			#endregion
			switch (this.battleEngine.BattleMode)
			{
				case BattleModes.RaidBattle:
				{
					// With no time left reported, the timer is set to 0 instead of being left
					// unchanged.
					if (this.battleEngine.Api.Raid.TurnTimeLeftMilliseconds.HasValue)
					{
						this.battleTurnTimerObject.Setup(
							this.battleEngine.Api.Raid.TurnTimeLeftMilliseconds.Value,
							spriteManager);
					}
					else
					{
						this.battleTurnTimerObject.Setup(0, spriteManager);
					}

					//スタンプを表示
					if (this.battleStampObject != null && this.battleStampObject.StampInfoQueue.Count > 0)
					{
						// Draws at most one queued stamp each time data arrives. Three stamps
						// received together appear over three DataReceived events.
						this.battleStampObject.Draw(this.battleStampObject.StampInfoQueue.Dequeue());
					}
					break;
				}
				// The same timer handling as raid, but the time is read from the phase API, and no
				// stamps are drawn.
				case BattleModes.PhasedTurnBattle:
				{
					if (this.battleEngine.Api.Phase.TurnTimeLeftMilliseconds.HasValue)
					{
						this.battleTurnTimerObject.Setup(
							this.battleEngine.Api.Phase.TurnTimeLeftMilliseconds.Value,
							spriteManager);
					}
					else
					{
						this.battleTurnTimerObject.Setup(0, spriteManager);
					}

					break;
				}
				// Sea battles have no turn timer here; only the skill gauge is refreshed.
				case BattleModes.Sea:
				{
					// スキルゲージの更新を行う
					api.BattleMonsterStatusManager.UpdateActiveGage();
					break;
				}
			}
		}

		/// <summary>
		/// Ends one engine update. The gathered context is queued, handlers are detached if it
		/// carries battle-end arguments, draw timings follow the current speed, and the processor
		/// consumes the queue. One pending participant notice and the special-skill countdown are
		/// then refreshed.
		/// </summary>
		private void BattleEngine_UpdateEnd(object sender, EventArgs e)
		{
			if (this.currentEventContext != null)
			{
				eventContexts.Enqueue(currentEventContext);
				// Once the battle-end context is queued, no further engine event can start a new
				// context.
				if (this.currentEventContext.EndedArgs != null)
				{
					UnregisterEvents();
				}

				// Clearing the slot means the next handler call of the following update starts a
				// new context.
				this.currentEventContext = null;
			}

			//描画を待たせる時間は
			//ダメージの描画が終わる時間 + α で待げるのが正しい
			//エフェクトについても同じ
			this.api.BattleDamageManager.SetDrawTime(1f / this.api.BattleSpeed);
			this.api.BattleEffectManager.SetDrawTime(this.api.BattleSpeed);
			this.api.BattleAnimationManager.SetSpeed(1f / Global.BattleMng.Config.Speed);
			// モンスターのステータスコマンドの発動間隔の描画時間を設定
			this.api.BattleMonsterStatusManager.SetAnimationTime(1f / this.api.BattleSpeed);
			// The processor is absent on the reconnection path, where SceneAwake never creates it.
			if (this.eventProcessor != null)
			{
				this.eventProcessor.Update(this.eventContexts);
			}

			// 参加者リストのチェック
			if (this.api.BattleParticipantManager.InformationQueue.Count > 0)
			{
				// A new participant notice is dequeued only when CheckDrawInformation returns
				// false, so queued notices are shown one per update.
				if (!this.api.BattleParticipantManager.CheckDrawInformation())
				{
					this.api.BattleParticipantManager.DrawInformation(
						this.api.BattleParticipantManager.InformationQueue.Dequeue());
				}
			}

			// The countdown is refreshed only while the AI scenario reports a remaining turn
			// count.
			if (this.battleEngine.Api.AiScenario.UntilUseSpecialSkillTurn.HasValue)
			{
				BattleCountDownObject battleCountDownObject = this.objectManager.GetBattleCountDownObject();
				if (battleCountDownObject != null)
				{
					battleCountDownObject.Set(this.battleEngine.Api.AiScenario.UntilUseSpecialSkillTurn);
				}
			}
		}

		/// <summary>
		/// Records the engine's freeze count in the current context for the processor; no separate
		/// unfrozen state is kept in the context.
		/// </summary>
		private void BattleEngine_TimeFrozen(object sender, TimeFrozenEventArgs e)
		{
			if (currentEventContext == null)
			{
				currentEventContext = new EventContext();
			}

			currentEventContext.FreezeCount = e.Times;
			Debug.Log("Freeze: " + e.Times);
		}

		private void BattleEngine_TimeUnfrozen(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Shows an error popup on the popup manager's camera, whose single button action leaves
		/// the battle scene through the client interface.
		/// </summary>
		private void BattleEngine_NetworkError(object sender, NetworkErrorEventArgs eventArguments)
		{
			Global.PopMng.mainCamera.gameObject.SetActive(true);

			var action = new System.Action(() =>
			{
				api.BattleClientInterface.MoveFromBattleScene();
			});
			// ハートビートリクエスト失敗ポップアップ
			Global.PopMng.btnAction = new System.Action[] { action };
			Global.PopMng.PopOpen("Error", 2);
		}

		/// <summary>
		/// Prepares the scene just before the first turn. It swaps the camera, creates the event
		/// queue, hooks global UI updates, sets up items and auto preferences, the mission panel,
		/// speed timings, the countdown, wave info, raid or phased UI, and finally flags tutorials
		/// to stop updating.
		/// </summary>
		private void BattleEngine_BeforeBattleStart(object sender, BeforeBattleStartEventArgs eventArguments)
		{
			this.api.BattleClientInterface.SetMainCamera(false);
			// Contexts can only be queued from here on, so UpdateEnd and ConnectionDropped depend
			// on this event having run before them.
			this.eventContexts = new Queue<EventContext>();
			// Removed again in OnDestroy; without that removal the global UI would keep calling
			// into this scene's window manager.
			Global.gUI.UserDataUpdated += this.api.BattleWindowManager.UserDataUpdated;
			Global.gUI.UserDataUpdateRequested += this.api.BattleWindowManager.UserDataUpdateRequested;
			this.api.BattleItemManager.InitializedItemObject();
			this.api.BattleConfigurationManager.initializeUserAutoPreferencies();

			// ミッション情報
			if ((api.BattleEngine.BattleFeatures & BattleFeatures.Mission) == BattleFeatures.Mission)
			{
				api.BattleObjectManager.InitializeMissionStatusPanel();
			}

			// 速度系の処理
			// 再生速度の割合を取りたいが、 値が 0.2 ~ 5程度 なので少なくする (1,2,4倍速程度がベスト)
			this.battleEngine.Api.Action.SetSpeed(Global.BattleMng.Config.Speed);
			// The same speed mapping as in UpdateEnd, here taken from the global config: speed 4
			// gives effects 4, and damage, animation and status timings 0.25.
			this.api.BattleEffectManager.SetDrawTime(Global.BattleMng.Config.Speed);
			this.api.BattleDamageManager.SetDrawTime(1f / Global.BattleMng.Config.Speed);
			this.api.BattleAnimationManager.SetSpeed(1f / Global.BattleMng.Config.Speed);
			// モンスターのステータスコマンドの発動間隔の描画時間を設定
			this.api.BattleMonsterStatusManager.SetAnimationTime(1f / Global.BattleMng.Config.Speed);

			// Passes UntilUseSpecialSkillTurn even when it has no value; UpdateEnd refreshes the
			// countdown only when it has one.
			if (this.battleEngine.Api.AiScenario.SpecialSkillActionExists)
			{
				BattleCountDownObject battleCountDownObject = this.objectManager.GetBattleCountDownObject();
				if (battleCountDownObject != null)
				{
					battleCountDownObject.Set(this.battleEngine.Api.AiScenario.UntilUseSpecialSkillTurn);
				}
			}

			BattleInformationObject battleInformationObject = this.objectManager.GetBattleInformationObject();
			// Skipped on reconnection. The wave number is turned into a zero-based index, so wave
			// 1 is passed as 0.
			if (battleInformationObject != null && !this.api.Reconnection)
			{
				battleInformationObject.Initialize(
					this.api,
					this.battleEngine.BattleState.CurrentWaveNumber - 1,
					eventArguments.WavesInfo);
				battleInformationObject.UpdateResultWave(
					this.battleEngine.BattleState.CurrentWaveNumber - 1);
			}

			// Raid battles set up the turn timer and the participant panel here, using the same
			// timer fallback of 0 as DataReceived.
			if (this.battleEngine.BattleMode == BattleModes.RaidBattle)
			{
				battleTurnTimerObject.SetTransform(this.battleEngine.BattleMode);
				battleTurnTimerObject.Set();
				if (this.battleEngine.Api.Raid.TurnTimeLeftMilliseconds.HasValue)
				{
					this.battleTurnTimerObject.Setup(
						this.battleEngine.Api.Raid.TurnTimeLeftMilliseconds.Value,
						spriteManager);
				}
				else
				{
					this.battleTurnTimerObject.Setup(0, spriteManager);
				}

				BattleParticipantObject battleParticipantObject = this.objectManager.GetBattleParticipantObject();
				if (battleParticipantObject != null)
				{
					battleParticipantObject.SetCount();
					battleParticipantObject.SetInformation();
					this.api.BattleParticipantManager.UpdateCount(
						this.battleEngine.BattleState.RaidParticipants);
				}
			}

			// Phased battles start by drawing the boss phase; the subscription is disposed with
			// api.AutoDisposable.
			if (this.battleEngine.BattleMode == BattleModes.PhasedTurnBattle)
			{
				this.battleClientEventApi.BattlePhaseChangedEvent.DrawPhases(Phases.BOSS)
					.Subscribe()
					.AddTo(api.AutoDisposable);
				battleTurnTimerObject.SetTransform(this.battleEngine.BattleMode);
			}

			// シーン遷移で強制停止
			this.api.CurrentStatus.IsStopUpdate = this.battleEngine.BattleMode == BattleModes.Tutorial;
		}

		/// <summary>
		/// Stores the start arguments even on reconnection. Monster select buttons, configuration
		/// and the drop manager are set up only for a fresh start.
		/// </summary>
		private void BattleEngine_BattleStarted(object sender, BattleStartedEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.StartedArgs = this.battleClientEventApi.BattleStartedEvent.CreateContextArguments(eventArguments);

			if (this.api.Reconnection)
			{
				return;
			}

			this.api.BattleItemManager.InitializedMonsterSelectButton(BattlefieldSide.Right);
			this.api.BattleItemManager.InitializedMonsterSelectButton(BattlefieldSide.Left);
			this.api.BattleConfigurationManager.Initialized(this.battleEngine.BattleState, this.battleEngine.BattleMode);
			this.api.BattleDropManager.Initialize(eventArguments.DroppedLoot, eventArguments.DroppedMoney);
		}

		/// <summary>
		/// Buffers the end arguments and also starts result processing immediately, without waiting
		/// for UpdateEnd. BattleEndedInProcess is set before that processing begins. UpdateEnd
		/// later sees EndedArgs and detaches all handlers.
		/// </summary>
		private void BattleEngine_BattleEnded(object sender, BattleEndedEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.EndedArgs = this.battleClientEventApi.BattleEndedEvent.CreateContextArguments(eventArguments);

			this.api.BattleEndedInProcess = true;

			this.battleClientEventApi.BattleEndedEvent.ProcessBattleResultData(
					                                currentEventContext.EndedArgs, eventArguments)
				                                .Subscribe()
				                                .AddTo(api.AutoDisposable);
		}

		private void BattleEngine_PlayerAlmostDefeated(object sender, EventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.AlmostDefeatedArgs = this.battleClientEventApi.BattlePlayerAlmostDefeatedEvent.CreateContextArguments(eventArguments);
		}

		/// <summary>
		/// Besides buffering the wave start, records the active skill list of each player monster,
		/// but only for monsters with at least one active skill.
		/// </summary>
		private void BattleEngine_WaveStarted(object sender, WaveEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.WaveStartrdArgs = this.battleClientEventApi.BattleWaveStartedEvent.CreateContextArguments(eventArguments);

			foreach (MonsterState player in this.battleEngine.BattleState.PlayerParty)
			{
				List<SkillState> active = this.api.BattleSkillCardManager.GetActiveSkillList(player);
				if (active.Count != 0)
				{
					this.api.BattleSkillCardManager.ActiveSkills.Add(player, active);
				}
			}
		}

		private void BattleEngine_WaveEnded(object sender, WaveEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.WaveEndedArgs = this.battleClientEventApi.BattleWaveEndedEvent.CreateContextArguments(eventArguments);
		}

		/// <summary>
		/// Also lets the effect manager remove effects based on the new turn number and the battle
		/// mode, at the moment the event fires rather than when the context is processed.
		/// </summary>
		private void BattleEngine_TurnStarted(object sender, EventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.TurnStartedArgs = this.battleClientEventApi.BattleTurnStartedEvent.CreateStartedContextArguments(eventArguments);
			this.api.BattleEffectManager.CheckDestroy(
				this.battleEngine.BattleState.CurrentTurnNumber,
				this.battleEngine.BattleMode);
		}

		/// <summary>
		/// Writes the end-of-turn arguments into the same TurnStartedArgs slot, so when a turn
		/// start and end fall in one update, the later one is what remains.
		/// </summary>
		private void BattleEngine_TurnEnded(object sender, EventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.TurnStartedArgs = this.battleClientEventApi.BattleTurnStartedEvent.CreateEndedContextArguments(eventArguments);
		}

		/// <summary>
		/// A list, so several spawns in one update are all kept, in order.
		/// </summary>
		private void BattleEngine_MonsterSpawned(object sender, MonsterSpawnedEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.SpawnArgs.Add(this.battleClientEventApi.BattleSpawnedEvent.CreateContextArguments(eventArguments));
		}

		/// <summary>
		/// Attacks are queued in order; a failed normal attack and synchronized data are added to
		/// the same queue.
		/// </summary>
		private void BattleEngine_MonsterAttacked(object sender, MonsterAttackEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.AttackArgs.Enqueue(this.battleClientEventApi.BattleAttackeEvent.CreateContextArguments(eventArguments));
		}

		/// <summary>
		/// A failure without an attacker is dropped before any context is created. Normal attacks
		/// go to the attack queue, and every other action type goes to the skill queue.
		/// </summary>
		private void BattleEngine_MonsterAttackFailed(object sender, MonsterAttackFailedEventArgs eventArguments)
		{
			if (eventArguments.Attacker == null)
			{
				return;
			}

			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			switch (eventArguments.ActionType)
			{
				case CombatActionTypes.NormalAttack:
					this.currentEventContext.AttackArgs.Enqueue(this.battleClientEventApi.BattleAttackeEvent.CreateContextArguments(eventArguments));
					break;
				default:
					this.currentEventContext.SkillArgs.Enqueue(this.battleClientEventApi.BattleSkillEvent.CreateContextArguments(eventArguments));
					break;
			}
		}

		/// <summary>
		/// Only player monsters get the ready animation, and power-seed skills never do.
		/// </summary>
		private void BattleEngine_SkillReady(object sender, SkillEventArgs eventArguments)
		{
			if (!eventArguments.Monster.MonsterRef.IsPlayer)
			{
				return;
			}

			SkillState skillState = eventArguments.Skill;
			if (skillState.SkillRef.SkillCategory != SkillCategory.PowerSeed)
			{
				this.api.BattleSkillCardManager.SkillReadyPerformance(eventArguments.Monster, skillState);
			}
		}

		/// <summary>
		/// Skips a skill with no monster effects. It also skips a power-seed skill unless it
		/// carries the repeated-skill flag, so a repeated power seed is still buffered.
		/// </summary>
		private void BattleEngine_SkillUsed(object sender, MonsterSkillUsedEventArgs eventArguments)
		{
			if (!((SkillUsedEventArgs)eventArguments).MonsterEffects.Any())
			{
				return;
			}

			// Bit-flag test for IsRepeatedSkill, independent of any other flags set.
			bool isRepeatedSkill = (eventArguments.Flags & MonsterSkillUsedFlags.IsRepeatedSkill) == MonsterSkillUsedFlags.IsRepeatedSkill;

			if (((SkillUsedEventArgs)eventArguments).Skill.SkillRef.SkillCategory == SkillCategory.PowerSeed
			    && !isRepeatedSkill)
			{
				return;
			}

			// パワーシードにキューを追加
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.SkillArgs.Enqueue(this.battleClientEventApi.BattleSkillEvent.CreateContextArguments(eventArguments));
		}

		/// <summary>
		/// A single slot, so only the last chain skill used in an update is kept.
		/// </summary>
		private void BattleEngine_ChainSkillUsed(object sender, ChainUsedEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.ChainSkillUsedArgs = this.battleClientEventApi.BattleChainSkillUsedEvent.CreateContextArguments(eventArguments);
		}

		/// <summary>
		/// Not buffered; the monster is handed to the monster manager as soon as the event arrives.
		/// </summary>
		private void BattleEngine_MonsterCheatedDeath(object sender, MonsterCheatedDeathEventArgs eventArguments)
		{
			this.api.BattleMonsterManager.AddCheatedMonster(eventArguments.Monster);
		}

		private void BattleEngine_ApItemUsed(object sender, EventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.ApItemUsedArgs = this.battleClientEventApi.BattleApItemUsedEvent.CreateContextArguments(eventArguments);
		}

		/// <summary>
		/// Items with no monster effects are ignored. Otherwise they are played through the skill
		/// queue, and the item button effect closes at once.
		/// </summary>
		private void BattleEngine_ItemUsed(object sender, ItemUsedEventArgs eventArguments)
		{
			if (!((SkillUsedEventArgs)eventArguments).MonsterEffects.Any())
			{
				return;
			}

			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.SkillArgs.Enqueue(this.battleClientEventApi.BattleSkillEvent.CreateContextArguments(eventArguments));
			this.objectManager.GetItemGroup().ItemButton.CloseEffect();
		}

		private void BattleEngine_SpecialActionMonsterSummoned(object sender, SpecialActionMonsterSummonedEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.MonsterSummonedArgs = this.battleClientEventApi.BattleSpecialActionMonsterSummonedEvent.CreateContextArguments(eventArguments);
		}

		/// <summary>
		/// Mutation changes, delayed effects, aura ends and cage events use lists, so each
		/// occurrence in an update is kept.
		/// </summary>
		private void BattleEngine_SkillMutationChanged(object sender, SkillMutationChangedEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.MutationChangedArgs.Add(this.battleClientEventApi.BattleSkillMutationChangedEvent.CreateContextArguments(eventArguments));
		}

		/// <summary>
		/// Delayed healing, damage and cooldown changes share the DelayedArgs list and keep their
		/// arrival order.
		/// </summary>
		private void BattleEngine_MonsterDelayedHealing(object sender, MonsterDelayedHealingEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.DelayedArgs.Add(this.battleClientEventApi.BattleDelayedEvent.CreateContextArguments(eventArguments));
		}

		private void BattleEngine_MonsterDelayedDamage(object sender, MonsterDelayedDamageEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.DelayedArgs.Add(this.battleClientEventApi.BattleDelayedEvent.CreateContextArguments(eventArguments));
		}

		private void BattleEngine_MonsterDelayedCooltimeModified(object sender, MonsterDelayedCooltimeModifiedEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.DelayedArgs.Add(this.battleClientEventApi.BattleDelayedEvent.CreateContextArguments(eventArguments));
		}

		private void BattleEngine_AuraEnded(object sender, AuraEndedEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.AuraEndedArgs.Add(this.battleClientEventApi.BattleAuraEndedEvent.CreateContextArguments(eventArguments));
		}

		/// <summary>
		/// A single slot; a second phase change in the same update replaces the first.
		/// </summary>
		private void BattleEngine_PhaseChanged(object sender, PhaseChangedEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.PhaseChangedArgs = this.battleClientEventApi.BattlePhaseChangedEvent.CreateContextArguments(eventArguments);
		}

		/// <summary>
		/// Ignored when the model does not change or the monster is unknown to the monster manager.
		/// Otherwise the new bust shot is preloaded immediately, before the context is played back.
		/// </summary>
		private void BattleEngine_MonsterModelChanged(object sender, MonsterModelChangedEventArgs eventArguments)
		{
			if (eventArguments.OldModel == eventArguments.NewModel)
			{
				return;
			}

			if (this.api.BattleMonsterManager.GetMonsterData(eventArguments.Monster.MonsterRef.Id) == null)
			{
				return;
			}

			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.ModelChangedArgs = this.battleClientEventApi.BattleModelChangedEvent.CreateContextArguments(eventArguments);
			this.battleClientEventApi.BattleModelChangedEvent.PreloadBustshotSprite(this.currentEventContext.ModelChangedArgs, eventArguments);
		}

		private void BattleEngine_MonsterAttributeChanged(object sender, MonsterAttributeChangedEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.AttributeChangedArgs = this.battleClientEventApi.BattleAttributeChangedEvent.CreateContextArguments(eventArguments);
		}

		/// <summary>
		/// An explosion with no effects is dropped without creating a context.
		/// </summary>
		private void BattleEngine_MonsterExploded(object sender, MonsterExplodedEventArgs eventArguments)
		{
			if (!eventArguments.Effects.Any())
			{
				return;
			}

			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.MonsterExplodedArgs.Add(this.battleClientEventApi.BattleMonsterExplodedEvent.CreateContextArguments(eventArguments));
		}

		private void BattleEngine_MonsterPartDestroyed(object sender, MonsterPartDestroyedEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.MonsterPartDestroyedArgs = this.battleClientEventApi.BattleMonsterPartDestroyedEvent.CreateContextArguments(eventArguments);
		}

		/// <summary>
		/// Turn-left changes, shield applied, ended and broken all write the same
		/// FinishingMoveShieldArgs slot, so the last of these in an update wins.
		/// </summary>
		private void BattleEngine_SpecialSkillTurnLeftChanged(object sender, EventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.FinishingMoveShieldArgs = this.battleClientEventApi.BattleFinishingMoveShieldEvent.CreateContextArgumnets(eventArguments);
		}

		private void BattleEngine_SpecialActionFinishingMoveShieldApplied(object sender, SpecialActionEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.FinishingMoveShieldArgs = this.battleClientEventApi.BattleFinishingMoveShieldEvent.CreateContextArgumnets(eventArguments);
		}

		private void BattleEngine_SpecialActionFinishingMoveShieldEnded(object sender, MonsterEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.FinishingMoveShieldArgs = this.battleClientEventApi.BattleFinishingMoveShieldEvent.CreateContextArgumnets(eventArguments);
		}

		/// <summary>
		/// Uses a separate broken variant of the converter, unlike the applied and ended handlers.
		/// </summary>
		private void BattleEngine_SpecialActionFinishingMoveShieldBroken(object sender, MonsterEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.FinishingMoveShieldArgs = this.battleClientEventApi.BattleFinishingMoveShieldEvent.CreateBrokenContextArgumnets(eventArguments);
		}

		private void BattleEngine_SpecialActionCageApplied(object sender, SpecialActionCageAppliedEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.CageArgs.Add(this.battleClientEventApi.BattleCageEvent.CreateContextArguments(eventArguments));
		}

		private void BattleEngine_SpecialActionCageBroken(object sender, MonsterEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.CageArgs.Add(this.battleClientEventApi.BattleCageEvent.CreateContextArguments(eventArguments));
		}

		/// <summary>
		/// A single slot, kept apart from the regular PhaseChangedArgs.
		/// </summary>
		private void Events_SpecialPhaseChanged(object sender, SpecialPhaseChangedEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.SpecialPhaseChangedArgs = this.battleClientEventApi.SpecialPhaseChangedEvent.CreateContextArguments(eventArguments);
		}

		/// <summary>
		/// Loot drops are not buffered in party-size battles.
		/// </summary>
		private void BattleEngine_MonsterLootDropped(object sender, MonsterLootDroppedEventArgs eventArguments)
		{
			if (this.battleEngine.BattleSize == BattleSizes.Party)
			{
				return;
			}

			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.DroppedArgs.Add(this.battleClientEventApi.BattleDroppedEvent.CreateContextArguments(eventArguments));
		}

		/// <summary>
		/// Only queues the stamps; DataReceived draws them one at a time.
		/// </summary>
		private void BattleEngine_ParticipantsSentStamps(object sender, ParticipantsSentStampsEventArgs eventArguments)
		{
			foreach (StampInfo stampInfo in eventArguments.Stamps)
			{
				this.battleStampObject.StampInfoQueue.Enqueue(stampInfo);
			}
		}

		/// <summary>
		/// An empty join list queues nothing, but the raid participant count is refreshed on every
		/// call.
		/// </summary>
		private void BattleEngine_ParticipantsUpdated(object sender, ParticipantsJoinedEventArgs eventArguments)
		{
			if (eventArguments.NewParticipants.Any())
			{
				this.api.BattleParticipantManager.InformationQueue.Enqueue(eventArguments.NewParticipants);
			}

			this.api.BattleParticipantManager.UpdateCount(this.battleEngine.BattleState.RaidParticipants);
		}

		/// <summary>
		/// One synchronization fills three places: the attack queue, the synchronized slot and the
		/// participant list.
		/// </summary>
		private void BattleEngine_Synchronized(object sender, SynchronizedEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.AttackArgs.Enqueue(this.battleClientEventApi.BattleAttackeEvent.CreateContextArguments(eventArguments));
			this.currentEventContext.SynchronizedArgs = this.battleClientEventApi.BattleSynchronizedEvent.CreateContextArguments(eventArguments);
			this.currentEventContext.ParticipantArgs.Add(this.battleClientEventApi.BattleParticipantEvent.CreateContextArguments(eventArguments));
		}

		/// <summary>
		/// Transitions without stage progress are ignored; the rest create a skill-type stage
		/// counter at once, without buffering.
		/// </summary>
		private void BattleEngine_MonsterStageTransitioned(object sender, MonsterStageTransitioned eventArguments)
		{
			if (eventArguments.StageProgress == null)
			{
				return;
			}

			this.api.BattleMonsterStatusManager.CreateStageCount(eventArguments.Monster, BattleMonsterStatusManager.StageType.Skill);
		}

		/// <summary>
		/// Queued, so every enraged-mode change within an update is kept in order.
		/// </summary>
		private void BattleEngine_SpecialEnrageModeStateChanged(object sender, SpecialActionEnragedModeEventArgs eventArguments)
		{
			if (this.currentEventContext == null)
			{
				this.currentEventContext = new EventContext();
			}

			this.currentEventContext.EnragedModeStateChangedArgs.Enqueue(this.battleClientEventApi.BattleEnragedModeStateChangedEvent.CreateContextArguments(eventArguments));
		}

		/// <summary>
		/// Handled at once by the chain-skill failed event rather than being buffered for the next
		/// UpdateEnd.
		/// </summary>
		private void BattleEngine_ChainSkillFailed(object sender, EventArgs eventArguments)
		{
			this.battleClientEventApi.BattleChainSkillFailedEvent.Execute();
		}
		
		// 共有HP用
		private void BattleEngine_SharedHpMonsterHpChanged(object sender, SharedHpMonsterHpChangedEventArgs eventArguments)
		{
		    // Shared-HP changes are queued, so several changes within one update are played back
		    // in order.
		    if (this.currentEventContext == null)
		    {
		        this.currentEventContext = new EventContext();
		    }

		    this.currentEventContext.SharedHPArgs.Enqueue(this.battleClientEventApi.BattleSharedHPMonsterHpChangedEvent.CreateContextArguments(eventArguments));
		}
		#endregion
	}
}
