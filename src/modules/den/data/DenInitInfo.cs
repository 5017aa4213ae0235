using Brirerix.items;
using model.brirerix.modules.stateMachine;

namespace Brirerix.modules.den.data
{
	/// <summary>
	/// Den state from the server: the hire in use, its position and the hire and state start times.
	/// </summary>
	public class DenInitInfo : IStateIntHolder, IAccessableInfo
	{
		public bool isAccess { get; set; }
		public int state { get; set; }
		public int hire;
		public int hireIndex = -1;
		public int hireTimestamp;
		public int stateTimestamp;
		/// <summary>The bought good waiting to be collected (state 3).</summary>
		public ItemPoint award;

		/// <summary>
		/// A den without access sends only the flag; the award follows only in state 3.
		/// </summary>
		public void fromBuffer(ByteArray buffer)
		{
			isAccess = buffer.ReadBoolean();
			if (!isAccess)
				return;
			state = buffer.ReadByte();
			hire = buffer.ReadShort();
			hireIndex = buffer.ReadByte();
			hireTimestamp = buffer.ReadInt();
			stateTimestamp = buffer.ReadInt();
			if (state == 3)
				award = ItemUtils.fromBuffer(buffer);
		}
	}
}
