/*
 * Per-slot box state: a fixed index set at construction, a state code, a timestamp, a lock flag
 * and BoxId, which defaults to -1.
 */
using System;

namespace Brirerix.model.box
{
	public class BoxSlotModel
	{
		/// <summary>
		/// These names alias BoxSlotStates, so STATE_STATIC equals CRAFT_WAIT and both equal 1.
		/// </summary>
		public const int STATE_EMPTY = BoxSlotStates.EMPTY;
		public const int STATE_STATIC = BoxSlotStates.CRAFT_WAIT;
		public const int STATE_PROCESS = BoxSlotStates.CRAFT_WORK;
		public const int STATE_READY = BoxSlotStates.CRAFT_COMPLETE;

		public int Index { get; }
		public int State;
		public int Timestamp;
		public bool IsLocked;
        public int BoxId=-1;

		public BoxSlotModel(int index)
		{
			Index = index;
		}
	}
}
