/*
 * Integer codes for a payment's validation result and for the stages of a transaction's life; the
 * lifecycle codes skip 1.
 */
namespace Brirerix.model.proxy.payment
{
    public class PayTransactionState
    {
        public const int DECLINE = 0;
        public const int ACCEPT = 1;
        public const int DUPLICATE = 2;
    }

    public class PayTransactionLifeState
    {
        public const int Initiated = 0;
        public const int ValidateCompleteAccept = 2;
        public const int ValidateCompleteDecline = 3;
        public const int ValidateCompleteDublicate = 4;
        public const int Decline = 5;
    }
}
