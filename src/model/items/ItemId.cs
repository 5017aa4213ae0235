namespace Brirerix.model.items
{
	/// <summary>
	/// Item ids with a meaning of their own: EMPTY stands for no item.
	/// </summary>
	public static class ItemId
	{
		public const int EMPTY = -1;
	}
}
