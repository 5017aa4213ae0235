using Brirerix.model.platform;

namespace Brirerix.service
{
    /// <summary>
    /// The sign-in services by platform type, as Pid.PlatformType holds them.
    /// </summary>
    public class ServiceTypes
    {
        public const int VK = PlatformTypes.SOCIAL_VK;
        public const int MM = PlatformTypes.SOCIAL_MM;
        public const int OK = PlatformTypes.SOCIAL_OK;
        public const int FB = PlatformTypes.SOCIAL_FB;
        public const int GoogleAccaunt = PlatformTypes.GOOGLE_ACCOUNT;
        public const int MOBILE = PlatformTypes.MOBILE;
    }
}
