using Brirerix.modules.storage.model;

namespace Brirerix.model.items
{
	/// <summary>
	/// Element ids of the currencies, as ResID numbers them.
	/// </summary>
	public static class ElementConsts
	{
		public const int XP_ID = ResID.XP;
		public const int DIAMOND_ID = ResID.DIAMONDS;
		public const int COINS_ID = ResID.COINS;
	}
}
