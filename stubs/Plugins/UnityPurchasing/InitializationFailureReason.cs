// Stand-in for Unity IAP's InitializationFailureReason: why the store failed to start.
namespace UnityEngine.Purchasing
{
	public enum InitializationFailureReason
	{
		PurchasingUnavailable,
		NoProductsAvailable,
		AppNotKnown
	}
}
