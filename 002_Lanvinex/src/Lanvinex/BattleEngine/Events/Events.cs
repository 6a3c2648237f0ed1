namespace Lanvinex.BattleEngine.Events
{
	using Lanvinex.BattleEngine.Models;
	using System;
	using System.Collections.Generic;
	
	using Newtonsoft.Json;
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class BattleStartedEventArgs : EventArgs
	{
		public Lanvinex.BattleEngine.Models.Skill[] HumanSkills { get; set; }
		public Lanvinex.BattleEngine.Models.Skill LeftPartyLeaderSkill { get; set; }
		public Lanvinex.BattleEngine.Models.Skill RightPartyLeaderSkill { get; set; }
		public Lanvinex.BattleEngine.Models.Food Food { get; set; }
		public Lanvinex.BattleEngine.Models.Skill SpiritPassiveSkill { get; set; }
		public Lanvinex.BattleEngine.Models.BoxType[] DroppedLoot { get; set; }
		public int DroppedMoney { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class BeforeBattleStartEventArgs : EventArgs
	{
		public Lanvinex.BattleEngine.Models.WaveView[] WavesInfo { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class ChainUsedEventArgs : MonsterSkillUsedEventArgs
	{
		public int Level { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class ConnectionStateChangedEventArgs : EventArgs
	{
		public Lanvinex.BattleEngine.Models.ConnectionStates State { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class ExperienceGainedEventArgs : EventArgs
	{
		public int Experience { get; set; }
		public int RawExperience { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class InitializedEventArgs : EventArgs
	{
		public Lanvinex.BattleEngine.Models.MasterData MasterData { get; set; }
		public Lanvinex.BattleEngine.Models.BattleModes BattleMode { get; set; }
		public Lanvinex.BattleEngine.Models.BattleSizes BattleSize { get; set; }
		public Lanvinex.BattleEngine.Models.AiModes AiMode { get; set; }
		public Lanvinex.BattleEngine.Models.BattleResources Resources { get; set; }
		public Lanvinex.BattleEngine.Models.MeterTypes MeterType { get; set; }
		public long MeterPreviousValue { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class ItemUsedEventArgs : SkillUsedEventArgs
	{
		public Lanvinex.BattleEngine.Models.ItemState Item { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class MissionEventArgs : EventArgs
	{
		public Lanvinex.BattleEngine.Models.MissionState Mission { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class MonsterAttackEventArgs : EventArgs
	{
		public MonsterAttackEventArgs()
		{
			this.RelatedEffects = new Lanvinex.BattleEngine.Models.SkillEffect[]
			{
			};
		}
		public Lanvinex.BattleEngine.Models.MonsterState Attacker { get; set; }
		public Dictionary<Lanvinex.BattleEngine.Models.MonsterState, Lanvinex.BattleEngine.Models.AttackEffect[]> MonsterEffects { get; set; }
		public Lanvinex.BattleEngine.Models.SkillEffect[] RelatedEffects { get; set; }
		public Dictionary<Lanvinex.BattleEngine.Models.MonsterState, Lanvinex.BattleEngine.Models.SkillEffectResult[]> SkillEffects { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class MonsterAttackFailedEventArgs : EventArgs
	{
		public Lanvinex.BattleEngine.Models.MonsterState Attacker { get; set; }
		public Lanvinex.BattleEngine.Models.MonsterState Attackee { get; set; }
		public Lanvinex.BattleEngine.Models.MonsterState OriginalAttackee { get; set; }
		public Lanvinex.BattleEngine.Models.SkillEffect Effect { get; set; }
		public Lanvinex.BattleEngine.Models.CombatActionTypes ActionType { get; set; }
		public Lanvinex.BattleEngine.Models.SkillEffect InterventionEffect { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class MonsterAttributeChangedEventArgs : MonsterEventArgs
	{
		public Lanvinex.BattleEngine.Models.Attribute OldAttribute { get; set; }
		public Lanvinex.BattleEngine.Models.Attribute NewAttribute { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class MonsterCheatedDeathEventArgs : EventArgs
	{
		public Lanvinex.BattleEngine.Models.MonsterState Monster { get; set; }
		public Lanvinex.BattleEngine.Models.SkillEffect CheatDeathEffect { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class MonsterDelayedCooltimeModifiedEventArgs : EventArgs
	{
		public Dictionary<Lanvinex.BattleEngine.Models.MonsterState, Lanvinex.BattleEngine.Models.SkillEffectResult[]> MonsterEffects { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class MonsterDelayedDamageEventArgs : EventArgs
	{
		public Lanvinex.BattleEngine.Models.MonsterState Monster { get; set; }
		public long Damage { get; set; }
		public Lanvinex.BattleEngine.Models.CalculationResultFlag Flags { get; set; }
		public Lanvinex.BattleEngine.Models.SkillEffect Effect { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class MonsterDelayedHealingEventArgs : EventArgs
	{
		public Lanvinex.BattleEngine.Models.MonsterState Monster { get; set; }
		public long Healing { get; set; }
		public Lanvinex.BattleEngine.Models.CalculationResultFlag Flags { get; set; }
		public Lanvinex.BattleEngine.Models.SkillEffect Effect { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class MonsterEventArgs : EventArgs
	{
		public Lanvinex.BattleEngine.Models.MonsterState Monster { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class MonsterExplodedEventArgs : MonsterEventArgs
	{
		public Dictionary<Lanvinex.BattleEngine.Models.MonsterState, Lanvinex.BattleEngine.Models.SkillEffectResult[]> Effects { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class MonsterLootDroppedEventArgs : MonsterEventArgs
	{
		public Lanvinex.BattleEngine.Models.Loot[] Loot { get; set; }
		public int Money { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class MonsterModelChangedEventArgs : MonsterEventArgs
	{
		public string OldModel { get; set; }
		public string NewModel { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class MonsterPartDestroyedEventArgs : MonsterEventArgs
	{
		public Lanvinex.BattleEngine.Models.MonsterPart[] Parts { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class MonsterSkillUsedEventArgs : SkillUsedEventArgs
	{
		public MonsterSkillUsedEventArgs()
		{
			this.RelatedEffects = new Lanvinex.BattleEngine.Models.SkillEffect[]
			{
			};
		}
		public Lanvinex.BattleEngine.Models.MonsterState Monster { get; set; }
		public float ChainPowerMultiplier { get; set; }
		public int ChainLength { get; set; }
		public int ChainPowerPattern { get; set; }
		public int ChainPointsPattern { get; set; }
		public MonsterSkillUsedFlags Flags { get; set; }
		public Lanvinex.BattleEngine.Models.SkillEffect[] RelatedEffects { get; set; }
		public bool IsChainPointsReceived { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class MonsterSpawnedEventArgs : MonsterEventArgs
	{
		public Lanvinex.BattleEngine.Models.MonsterSpawnReason Reason { get; set; }
		public string EffectResourceName { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class MonsterStageTransitioned : MonsterEventArgs
	{
		public Lanvinex.BattleEngine.Models.AiScenarioProgress StageProgress { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class NetworkErrorEventArgs : EventArgs
	{
		public Exception Exceptions { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class ParticipantsJoinedEventArgs : EventArgs
	{
		public string[] NewParticipants { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class ParticipantsSentStampsEventArgs : EventArgs
	{
		public Lanvinex.BattleEngine.Models.StampInfo[] Stamps { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class PhaseChangedEventArgs : EventArgs
	{
		public Lanvinex.BattleEngine.Models.Phases NewPhase { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class SharedHpMonsterHpChangedEventArgs : EventArgs
	{
		public Lanvinex.BattleEngine.Models.MonsterState[] Monsters { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class SkillEventArgs : EventArgs
	{
		public Lanvinex.BattleEngine.Models.MonsterState Monster { get; set; }
		public Lanvinex.BattleEngine.Models.SkillState Skill { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class SkillMutationChangedEventArgs : EventArgs
	{
		public Lanvinex.BattleEngine.Models.MonsterState Monster { get; set; }
		public Lanvinex.BattleEngine.Models.SkillState[] Skills { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class SkillUsedEventArgs : EventArgs
	{
		public Lanvinex.BattleEngine.Models.SkillState Skill { get; set; }
		public Dictionary<Lanvinex.BattleEngine.Models.MonsterState, Lanvinex.BattleEngine.Models.SkillEffectResult[]> MonsterEffects { get; set; }
		public Lanvinex.BattleEngine.Models.Skill SkillRef { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class SpecialPhaseChangedEventArgs : EventArgs
	{
		public Lanvinex.BattleEngine.Models.SpecialPhases NewPhase { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class SynchronizedEventArgs : EventArgs
	{
		public Dictionary<Lanvinex.BattleEngine.Models.MonsterState, Lanvinex.BattleEngine.Models.ParticipantDamage[]> ParticipantsDamage { get; set; }
		public Dictionary<Lanvinex.BattleEngine.Models.MonsterState, Lanvinex.BattleEngine.Models.SkillEffectTypes[]> AppliedEffects { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class TimeFrozenEventArgs : EventArgs
	{
		public int Times { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class TurnLeftShowableChangedEventArgs : EventArgs
	{
		public bool Showable { get; set; }
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("gencs", "0.99")]
	public class WaveEventArgs : EventArgs
	{
		public int WaveIndex { get; set; }
		public string BackgroundMusicUri { get; set; }
	}
}
