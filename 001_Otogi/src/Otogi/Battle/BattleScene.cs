using System.Linq;
using System.Reflection;
using Otogi.Battle.Managements;
using Otogi.Battle.Objects;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle
{
	/// <summary>
	/// The Battle scene that SceneChanger.ToBattle loads: its script is the BattleClient. It stands for the scene's
	/// data where the code counts on it: the chain gauge's three levels (gages and stacks), and the six places a side
	/// (1-6, left, right and middle) laid out as the spirit's place.
	/// </summary>
	public class BattleScene : BattleClient
	{
		private void Awake()
		{
			var positions = GetComponentInChildren<BattleObjectManager>().GetMonsterPositionGroup();
			positions.LeftPosition = positions.RightPosition = positions.MiddlePosition =
				Enumerable.Repeat(positions.spiritPosition, 6).ToArray();
			foreach (var chain in GetComponentsInChildren<BattleChainSkillObject>(true))
				foreach (var field in new[] { "gages", "stacks" })
					typeof(BattleChainSkillObject).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(chain,
						Enumerable.Range(0, 3).Select(i =>
						{
							var image = new GameObject(field + i).AddComponent<Image>();
							image.transform.SetParent(chain.transform, false);
							return image;
						}).ToArray());
		}
	}
}
