using Mivotix.Di;
using Brirerix.userData;

namespace Brirerix.conditions
{
	/// <summary>
	/// gidGroup/groups/group/group...: splits players into groups by gid modulo groups; holds for
	/// the players of the listed groups, e.g. gidGroup/2/0 holds for even gids.
	/// </summary>
	public class _Cond_GidGroup : BaseCondition
	{
		[Inject] public UserProxy UserProxy;

		public override bool isTrue
		{
			get
			{
				int groups = intParam(0);
				if (groups <= 0 || UserProxy.Gid < 0) return false;
				for (int i = 1; i < _params.Length; i++)
					if (UserProxy.Gid % groups == intParam(i, -1)) return true;
				return false;
			}
		}
	}
}
