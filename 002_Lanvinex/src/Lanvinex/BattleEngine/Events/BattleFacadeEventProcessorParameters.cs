using System.Collections.Generic;
using Lanvinex.BattleEngine.Models;

namespace Lanvinex.BattleEngine.Events
{
	/// <summary>
	/// BattleFacadeEventProcessor（設定）インスタンス生成引数
	/// </summary>
	public class BattleFacadeEventProcessorParameters
	{
		/// <summary>
		/// イベントのファサード
		/// </summary>
		public BattleEngineEventsFacade EventsFacade
		{
			get;
			set;
		}

		/// <summary>
		/// マスターデータ
		/// </summary>
		public MasterData MasterData
		{
			get;
			set;
		}

		/// <summary>
		/// プレイヤー構築用モンスターデータ
		/// </summary>
		public Dictionary<int, MonsterState> MonsterEntities
		{
			get;
			set;
		}

		/// <summary>
		/// プレイヤー構築用スキルデータを実行時用に変換したデータ（スキルごとのエンティティID付き）
		/// </summary>
		public Dictionary<int, SkillState> SkillEntities
		{
			get;
			set;
		}

		/// <summary>
		/// プレイヤー構築用オーラ状態データ
		/// </summary>
		public Dictionary<int, AuraState> AuraEntities
		{
			get;
			set;
		}

		/// <summary>
		/// プレイヤー構築用アイテムデータを実行時用に変換したデータ（アイテムごとのエンティティID付き）
		/// </summary>
		public Dictionary<int, ItemState> ItemEntities
		{
			get;
			set;
		}

		/// <summary>
		/// プレイヤー構築用ミッションデータを実行時用に変換したデータ（ミッションごとのエンティティID付き）
		/// </summary>
		public Dictionary<int, MissionState> MissionEntities
		{
			get;
			set;
		}

		/// <summary>
		/// ローカルログを取るか
		/// </summary>
		public bool LogStuff
		{
			get;
			set;
		}
	}
}
