using Brirerix.items;

namespace Brirerix.model.proxy
{
	/// <summary>
	/// Reputation is counted as an element in the player's store (ComCalcReputation sums it there).
	/// </summary>
	public static class ReputationProxy
	{
		public const int CURRENCY_ID = 22;

		public static ItemPoint CURRENCY => ItemUtils.element(CURRENCY_ID);
	}
}
