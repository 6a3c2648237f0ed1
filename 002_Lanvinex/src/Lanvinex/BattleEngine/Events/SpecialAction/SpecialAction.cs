namespace Lanvinex.BattleEngine.Events.SpecialAction
{
	using Newtonsoft.Json;
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class SpecialActionCageAppliedEventArgs : SpecialActionEventArgs
	{
		public Lanvinex.BattleEngine.Models.MonsterState[] EncagedMonsters { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class SpecialActionEnragedModeEventArgs : SpecialActionEventArgs
	{
		public Lanvinex.BattleEngine.Models.EnragedModeEventType EventType { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class SpecialActionEventArgs : MonsterEventArgs
	{
		public string EffectResourceName { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class SpecialActionMonsterSummonedEventArgs : System.EventArgs
	{
		public Lanvinex.BattleEngine.Models.MonsterState Summoner { get; set; }
		public Lanvinex.BattleEngine.Models.MonsterState[] SummonedMonsters { get; set; }
	}
}
