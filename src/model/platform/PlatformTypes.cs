/*
 * Integer platform and account-source codes. ANDROID_ADVERT is written in hex, and 0x15 is 21,
 * which sits between GOOGLE_ACCOUNT and MOBILE.
 */
namespace Brirerix.model.platform
{
    public class PlatformTypes
    {
        public const int SOCIAL_VK = 1;
        public const int SOCIAL_MM = 2;
        public const int SOCIAL_OK = 3;
        public const int SOCIAL_FB = 4;
        public const int SOCIAL_EXE = 5;
        public const int GOOGLE_ACCOUNT = 20;
        public const int ANDROID_ADVERT = 0x15;
	    public const int MOBILE = 22;
    }
}
