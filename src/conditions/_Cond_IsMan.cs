using Mivotix.Di;
using Brirerix.modules.playerInfo;

namespace Brirerix.conditions
{
	/// <summary>
	/// isMan: holds when the player's social profile is a man's.
	/// </summary>
	public class _Cond_IsMan : BaseCondition
	{
		[Inject] public PlayerInfoMng PlayerInfoMng;

		public override bool isTrue
		{
			get
			{
				var info = PlayerInfoMng.getClient_Social();
				return info != null && info.isMan;
			}
		}
	}
}
