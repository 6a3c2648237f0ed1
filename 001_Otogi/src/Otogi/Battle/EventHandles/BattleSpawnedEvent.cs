/*
 * Plays the arrival of monsters spawned by the engine. CreateContextArguments keeps the spawn
 * reason and a separate status object holding the HP and HP percent read when the event arrives.
 * Execute starts the spawn for each living entry, then builds skill cards, status and aura from
 * that snapshot. It adds a staggered drop-in tween only when the context also has AP-item args.
 * The two ExecuteSpawned methods draw the status and the skill card box for every spawn entry, and
 * do nothing when the context has StartedArgs. Each method hands the same EventContext on once its
 * combined observables emit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Otogi.Battle.Managements;
using Otogi.Battle.Managements.Objects;
using Otogi.Battle.Objects;
using Otogi.Battle.Sound;
using Otogi.BattleAi;
using Otogi.BattleSprite;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using PlaybackUtil = Otogi.Battle.Utility.PlaybackUtil;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	public class BattleSpawnedEvent
	{
		private readonly BattleClientApi api;

		public BattleSpawnedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.MonsterSpawnedEventArgs eventArguments)
		{
			return new Model
			{
				MonsterState = eventArguments.Monster,
				OriginalStatus = new Lanvinex.Models.MonsterStatusState
				{
					CurrentHP = eventArguments.Monster.Status.CurrentHP,
					CurrentHPPercent = eventArguments.Monster.Status.CurrentHPPercent,
				},
				Reason = eventArguments.Reason,
			};
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			if(context.SpawnArgs.Count == 0)
			{
				return Observable.Return(context);
			}

			var triggers = new List<IObservable<Unit>>();

			for(int i = 0; i < context.SpawnArgs.Count; i++)
			{
				// This is a bitwise test, so any entry whose flags include Dead is skipped,
				// whatever other bits are set.
				if ((context.SpawnArgs[i].MonsterState.Flags & Lanvinex.Models.MonsterStateFlags.Dead) != Lanvinex.Models.MonsterStateFlags.Dead)
				{
					var spawnArgs = context.SpawnArgs[i];
					// The stagger uses the list index, counting skipped dead entries: index 0
					// starts at once, index 2 after 0.6 seconds.
					float delay = 0.3f * i;
					// The spawn is marked as finished only when this context has no wave-start
					// args.
					bool isSpawnEnd = context.WaveStartrdArgs != null ? false : true;

					var obs = api.BattleMonsterManager
						.MonsterSpawn(spawnArgs.MonsterState, true, isSpawnEnd, context.SpawnArgs[i].Reason)
						.Do(_ =>
						{
							CreateMonsterStatus(spawnArgs.MonsterState, spawnArgs.OriginalStatus);
						})
						.Where(_ => context.ApItemUsedArgs != null)
						.Do(_ =>
						{
							SpawnPerformance(spawnArgs.MonsterState, delay);
						});

					triggers.Add(obs);
				}
			}

			if(triggers.Count == 0)
			{
				return Observable.Return(context);
			}
			// CombineLatest emits only after every trigger has emitted at least once.
			return triggers
					.CombineLatest()
					.Select(_ => context);
		}

		public IObservable<EventContext> ExecuteSpawnedMonsterStatus(EventContext context)
		{
			if (context.SpawnArgs.Count == 0)
			{
				return Observable.Return(context);
			}

			//重複防止
			if (context.StartedArgs != null)
			{
				return Observable.Return(context);
			}

			var triggers = new List<IObservable<Unit>>();

			foreach (var spawn in context.SpawnArgs)
			{
				var ms = spawn.MonsterState;

				// Status drawing is awaited, but DrawStageCount is started without being waited
				// on.
				triggers.Add(api.BattleMonsterStatusManager.DrawStatus(ms));
				api.BattleMonsterStatusManager.DrawStageCount(ms);
			}

			if (triggers.Count == 0)
			{
				return Observable.Return(context);
			}
			// WhenAll waits for every status observable to complete, unlike the CombineLatest used
			// in the other two methods.
			return triggers
					.WhenAll()
					.Select(_ => context);
		}

		public IObservable<EventContext> ExecuteSpawnedMonsterSkillCard(EventContext context)
		{
			if(context.SpawnArgs.Count == 0)
			{
				return Observable.Return(context);
			}

			//重複防止
			if(context.StartedArgs != null)
			{
				return Observable.Return(context);
			}

			var triggers = new List<IObservable<Unit>>();

			foreach(var spawn in context.SpawnArgs)
			{
				triggers.Add(api.BattleSkillCardManager.SkillCardBoxPerformance(spawn.MonsterState));
			}

			if(triggers.Count == 0)
			{
				return Observable.Return(context);
			}
			return triggers
					.CombineLatest()
					.Select(_ => context);
		}

		/// <summary>
		/// The order matters: the aura needs the status object's aura positions, so it is created
		/// after the status. When the manager returns no status object, no aura is made, and when
		/// no position data is found, no skill card is made.
		/// </summary>
		private void CreateMonsterStatus(Lanvinex.Models.MonsterState monsterState, Lanvinex.Models.MonsterStatusState originalStatus)
		{
			//スキル生成
			var positionData = api.BattleMonsterManager.GetMonsterPositionData(monsterState);
			if (positionData != null)
			{
				api.BattleSkillCardManager.CreateSkillCard(monsterState, positionData.SkillData);
			}

			//ステータス生成
			var objType = BattleMonsterStatusManager.ObjectType.Player;
			if(!monsterState.MonsterRef.IsPlayer)
			{
				objType = BattleMonsterStatusManager.ObjectType.Enemy;
			}
			api.BattleMonsterStatusManager.CreateStatus(monsterState, originalStatus, objType);

			//オーラ
			var statusObj = api.BattleMonsterStatusManager.GetBattleStatusObject(monsterState.EntityId);
			if (statusObj != null)
			{
				api.BattleAuraManager.CreateAuraObject(monsterState, statusObj.GetAuraPositions());
			}
		}

		private void SpawnPerformance(Lanvinex.Models.MonsterState monsterState, float delay)
		{
			var monsterData = api.BattleMonsterManager.GetMonsterData(monsterState);
			if(monsterData == null)
			{
				return;
			}

			// If there is no position group, or no spawn point for the monster's side, the tween
			// starts from a Y of 5.
			float toY = 5f;
			var posGroup = api.BattleObjectManager.GetMonsterPositionGroup();
			if(posGroup != null)
			{
				var tr = monsterState.Position.Side == Lanvinex.Models.BattlefieldSide.Left ? posGroup.LeftGroup.SpawnPoint : posGroup.RightGroup.SpawnPoint;
				if(tr != null)
				{
					toY = tr.position.y;
				}
			}

			// From() turns this into a one-second bounce from toY down to the sprite's current Y,
			// after the stagger delay.
			monsterData.Spine.transform
				.DOMoveY(toY, 1f)
				.From()
				.SetEase(Ease.OutBounce)
				.SetDelay(delay)
				;
		}



		public class Model
		{
			public Lanvinex.Models.MonsterState MonsterState { get; set;}
			public Lanvinex.Models.MonsterStatusState OriginalStatus { get; set; }
			public Lanvinex.Models.MonsterSpawnReason Reason { get; set; }
		}
	}
}
