using Mivotix.Di;
using Brirerix.userData;

namespace Brirerix.conditions
{
	/// <summary>
	/// refLink/platformType: holds when the account is linked to the platform's account.
	/// </summary>
	public class _Cond_RefLink : BaseCondition
	{
		[Inject] public UserProxy UserProxy;

		public override bool isTrue { get { return UserProxy.GetLinkStateBoolean(intParam(0)); } }
	}
}
