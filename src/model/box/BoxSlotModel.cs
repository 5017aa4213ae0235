using System;

namespace Brirerix.model.box
{
	public class BoxSlotModel
	{
		/// <summary>
		/// The index is fixed when the slot is created.
		/// </summary>
		public int Index { get; }
		public int State;
		public int Timestamp;
		public bool IsLocked;
        /// <summary>
        /// -1 means no box is assigned to this slot.
        /// </summary>
        public int BoxId=-1;

		public BoxSlotModel(int index)
		{
			Index = index;
		}
	}
}
