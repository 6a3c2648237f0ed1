namespace Otogi.Battle
{
	/// <summary>
	/// The Battle scene that SceneChanger.ToBattle loads: its script is the BattleClient. Its data that the code counts
	/// on is in Resources: the six places a side (objectManager.LeftPosition.txt, ...) and the chain gauge's three
	/// levels (battleChainSkillObject.gages.txt, .stacks.txt).
	/// </summary>
	public class BattleScene : BattleClient
	{
	}
}
