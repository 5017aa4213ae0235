/*
 * Plain record of a session, a payment uid, its state and a user key.
 */
namespace Brirerix.statistic.core.data
{
    public class StatPaymentInfo
    {
        public long Sessionid;
        public int State;
        public int PaymentUid;
        public string UserKey;
    }
}
