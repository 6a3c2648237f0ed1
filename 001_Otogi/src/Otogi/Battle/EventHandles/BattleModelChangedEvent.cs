/*
 * Replaces a monster's displayed model when the engine changes it. PreloadBustshotSprite starts
 * loading the new model's bustshot in the background, and ties the subscription to the client's
 * disposable. Execute respawns the monster's display during the drawing pass and waits for the
 * spawn to finish.
 */
using System;
using UniRx;
using UnityEngine;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// モンスターの見た目の変更：新しい姿に置き換える（バストショットは先に読んでおく）
	/// </summary>
	public class BattleModelChangedEvent
	{
		private readonly BattleClientApi api;

		public BattleModelChangedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.MonsterModelChangedEventArgs eventArguments)
		{
			return new Model { Monster = eventArguments.Monster, OldModel = eventArguments.OldModel, NewModel = eventArguments.NewModel };
		}

		/// <summary>新しい姿のバストショットを読み込んでおく</summary>
		public void PreloadBustshotSprite(Model model, Lanvinex.Events.MonsterModelChangedEventArgs eventArguments)
		{
			int modelId;
			// Only numeric model names are preloaded. A non-numeric NewModel skips the preload
			// without an error.
			if (int.TryParse(model.NewModel, out modelId))
			{
				api.BattleSpriteManager.LoadBustshot(new[] { modelId }).Subscribe().AddTo(api.AutoDisposable);
			}
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			var args = context.ModelChangedArgs;
			if (args == null)
			{
				return Observable.Return(context);
			}
			var spine = api.BattleMonsterManager.GetSpine(args.Monster);
			// A monster with no spine yet is spawned visible. Otherwise the new model keeps the
			// old one's shown or hidden state.
			var isActive = spine == null || spine.activeSelf;
			return api.BattleMonsterManager.MonsterSpawn(args.Monster, isActive, true, Lanvinex.Models.MonsterSpawnReason.NormalSpawn)
				.Select(_ => context);
		}

		public class Model
		{
			public Lanvinex.Models.MonsterState Monster { get; set; }
			public string OldModel { get; set; }
			public string NewModel { get; set; }
		}
	}
}
