using Brirerix.model.platform;

namespace Brirerix.model.brirerix
{
	/// <summary>
	/// Social network codes of a Pid, as PlatformTypes numbers them.
	/// </summary>
	public static class SocNetworkTypes
	{
		public const int Ok = PlatformTypes.SOCIAL_OK;
	}
}
