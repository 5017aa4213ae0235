namespace Brirerix.model.proxy.parallel
{
	/// <summary>
	/// ParalCraftSlotModel.State values under the names of the slot view.
	/// </summary>
	public static class ParalCraftSlotModelState
	{
		public const int WAITING = ParalCraftSlotState.WAITING;
		public const int PROCCESS = ParalCraftSlotState.PROCESS;
		public const int READY = ParalCraftSlotState.COMPLETE;
	}
}
