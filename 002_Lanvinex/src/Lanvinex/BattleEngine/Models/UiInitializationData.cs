/*
 * Groups battle settings, master data, resources and meter values into one EventArgs, so they can
 * be handed to handlers together as a single event payload.
 */
using System;

namespace Lanvinex.BattleEngine.Models
{
	public class UiInitializationData : EventArgs
	{
		public BattleMasterData MasterData
		{
			get;
			set;
		}

		public BattleModes BattleMode
		{
			get;
			set;
		}

		public BattleSizes BattleSize
		{
			get;
			set;
		}

		public AiModes AiMode
		{
			get;
			set;
		}

		public BattleFeatures BattleFeatures
		{
			get;
			set;
		}

		public BattleResources Resources
		{
			get;
			set;
		}

		/// <summary>
		/// Stored as a long, and read alongside MeterType.
		/// </summary>
		public long MeterPreviousValue
		{
			get;
			set;
		}

		public MeterTypes MeterType
		{
			get;
			set;
		}
	}
}
