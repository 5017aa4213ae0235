using System;
using Mivotix.Di;
using Brirerix.userData;

namespace Brirerix.conditions
{
	/// <summary>
	/// socialId/net/net...: holds when the player signed in through one of the social networks.
	/// </summary>
	public class _Cond_SocialId : BaseCondition
	{
		[Inject] public UserProxy UserProxy;

		public override bool isTrue
		{
			get { return UserProxy.Pid != null && Array.IndexOf(_params, UserProxy.Pid.PlatformType.ToString()) != -1; }
		}
	}
}
