using Brirerix.items;
using Brirerix.modules.storage.model;

namespace Brirerix.model.proxy
{
	/// <summary>
	/// Reputation is counted as an element in the player's store (ComCalcReputation sums it there).
	/// </summary>
	public static class ReputationProxy
	{
		public static ItemPoint CURRENCY => ItemUtils.element(ResID.REPA);
	}
}
