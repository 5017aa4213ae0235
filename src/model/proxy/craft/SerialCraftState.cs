namespace Brirerix.model.proxy.craft
{
	/// <summary>
	/// SerialCraftObjectModel.CraftState values: Wait is a craft with nothing in work.
	/// </summary>
	public static class SerialCraftState
	{
		public const CraftStates Wait = CraftStates.WAIT;
	}
}
