/*
 * Carries a stamp ID and a sender string as settable properties.
 */
namespace Lanvinex.BattleEngine.Models
{
	public class StampInfo
	{
		public int StampId
		{
			get;
			set;
		}

		public string Sender
		{
			get;
			set;
		}
	}
}
