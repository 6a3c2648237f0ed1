/*
 * Plays a fade to black and back between waves on the start overlay, with each half taking
 * FadeSeconds. Only when both halves finish does it call the end-of-wave callback and let the
 * context move on. Converting the event also empties the skill card manager's active skill list.
 */
using System;
using DG.Tweening;
using UniRx;
using UnityEngine;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// ウェーブ終了：暗転して明け、遷移が終わったことをサーバーに知らせる
	/// </summary>
	public class BattleWaveEndedEvent
	{
		private const float FadeSeconds = 0.3f;

		private readonly BattleClientApi api;

		public BattleWaveEndedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.WaveEventArgs eventArguments)
		{
			// 次のウェーブのカードになるスキルは、そのウェーブの開始時に集め直す
			api.BattleSkillCardManager.ActiveSkills.Clear();
			return new Model { WaveIndex = eventArguments.WaveIndex };
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			// When the battle also ends in this context, the wave fade is skipped and the
			// battle-end step takes over.
			if (context.WaveEndedArgs == null || context.EndedArgs != null)
			{
				return Observable.Return(context);
			}

			var fade = api.BattleObjectManager.GetFadeGroup().StartFade;
			var done = new Subject<Unit>();
			fade.enabled = true;
			// Alpha is reset to zero first, so the fade always starts from transparent whatever
			// value the overlay was left at. The whole transition takes 0.3 + 0.3 = 0.6 seconds.
			fade.color = new Color(fade.color.r, fade.color.g, fade.color.b, 0f);
			DOTween.Sequence()
				.Append(DOTween.To(() => fade.color.a, a => fade.color = new Color(fade.color.r, fade.color.g, fade.color.b, a), 1f, FadeSeconds))
				.Append(DOTween.To(() => fade.color.a, a => fade.color = new Color(fade.color.r, fade.color.g, fade.color.b, a), 0f, FadeSeconds))
				.OnComplete(() =>
				{
					fade.enabled = false;
					// The callback runs after the overlay is hidden and before the context is
					// released.
					api.EndWaveTransition?.Invoke();
					done.OnNext(Unit.Default);
					done.OnCompleted();
				});
			return done.Select(_ => context);
		}

		public class Model
		{
			public int WaveIndex { get; set; }
		}
	}
}
