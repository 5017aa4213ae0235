using Mivotix.Di;
using Brirerix.model.proxy;

namespace Brirerix.conditions
{
	/// <summary>
	/// isMaxLevel: holds when the player is at the last configured level.
	/// </summary>
	public class _Cond_isMaxLevel : BaseCondition
	{
		[Inject] public LevelsProxy LevelsProxy;

		public override bool isTrue { get { return LevelsProxy.IsLast(LevelsProxy.Level); } }
	}
}
