/*
 * On a new wave, advances the wave indicator to the wave's index and switches the background music
 * to the wave's track. Both happen immediately, and the context passes straight on.
 */
using System;
using UniRx;

namespace Otogi.Battle.EventHandles
{
	using Lanvinex = global::Lanvinex.BattleEngine;

	/// <summary>
	/// ウェーブ開始：ウェーブの表示を進め、ウェーブの曲に替える
	/// </summary>
	public class BattleWaveStartedEvent
	{
		private readonly BattleClientApi api;

		public BattleWaveStartedEvent(BattleClientApi battleClientApi)
		{
			api = battleClientApi;
		}

		public Model CreateContextArguments(Lanvinex.Events.WaveEventArgs eventArguments)
		{
			return new Model { WaveIndex = eventArguments.WaveIndex, BackgroundMusicUri = eventArguments.BackgroundMusicUri };
		}

		public IObservable<EventContext> Execute(EventContext context)
		{
			var args = context.WaveStartrdArgs;
			if (args == null)
			{
				return Observable.Return(context);
			}

			var information = api.BattleObjectManager.GetBattleInformationObject();
			// Scenes without the information object skip the wave indicator but still change the
			// music.
			if (information != null)
			{
				information.UpdateResultWave(args.WaveIndex);
			}
			// A null or empty music address keeps the current track playing.
			if (!string.IsNullOrEmpty(args.BackgroundMusicUri))
			{
				Global.AudioMng.PlayBGM(args.BackgroundMusicUri);
			}
			return Observable.Return(context);
		}

		public class Model
		{
			public int WaveIndex { get; set; }
			public string BackgroundMusicUri { get; set; }
		}
	}
}
