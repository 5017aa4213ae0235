using Brirerix.model.platform;

namespace Brirerix.gui.utils
{
	/// <summary>
	/// Social platform codes of a Pid, by the short key the payment pages use.
	/// </summary>
	public static class PlatformType
	{
		public const int vk = PlatformTypes.SOCIAL_VK;
		public const int mm = PlatformTypes.SOCIAL_MM;
		public const int ok = PlatformTypes.SOCIAL_OK;
		public const int fb = PlatformTypes.SOCIAL_FB;
		public const int exe = PlatformTypes.SOCIAL_EXE;
	}
}
