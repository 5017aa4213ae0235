/*
 * Integer codes for social, virtual and Google apps goods.
 */
namespace Brirerix.model.proxy.payment
{
    public class PayGoodTypes
    {
        public const int SOCIAL = 0;
        public const int VIRTUAL = 1;
        public const int GOOGLE_APPS = 2;
    }
}
