namespace Brirerix.model.box
{
	/// <summary>
	/// BoxSlotModel.State values under the names the box code uses; the first four are the
	/// BoxSlotStates numbers. A slot holds nothing (free), a closed box waiting to be opened, a
	/// box being opened, or an opened box to collect; or it is locked, or holds a fake box.
	/// </summary>
	public static class BoxSlotState
	{
		public const int EMPTY = BoxSlotStates.EMPTY;
		public const int Empty = EMPTY;
		public const int Free = EMPTY;
		public const int CLOSED = BoxSlotStates.CRAFT_WAIT;
		public const int Wait = CLOSED;
		public const int Downloaded = CLOSED;
		public const int Craft = BoxSlotStates.CRAFT_WORK;
		public const int Crafting = Craft;
		public const int Finish = BoxSlotStates.CRAFT_COMPLETE;
		public const int Locked = 4;
		public const int FAKE_CLOSED = 5;
	}
}
