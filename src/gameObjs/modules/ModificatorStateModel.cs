/*
 * Wraps a single state value read as one byte from a buffer; state 1 counts as ready.
 */
using System;
using Brirerix.confs;

namespace Brirerix.gameObjs.modules
{
	public class ModificatorStateModel
	{
		public ModificatorStateModel(int state)
		{
			State = state;
		}

		public int State { get; }

		public bool IsReady
		{
			get { return State == 1; }
		}

		[Obsolete]
		public static ModificatorStateModel parse(StateModel objectModel)
		{
			// A null state model, or missing module info, gives null instead of throwing.
			ByteArray bytes = objectModel != null ? objectModel.GetInfo<ByteArray>(ModuleId.MOD.id) : null;
			return bytes != null ? FromBuffer(bytes) : null;
		}

		public static ModificatorStateModel FromBuffer(ByteArray bytes)
		{
			// Reads one byte from the buffer to form the state.
			return new ModificatorStateModel(bytes.ReadByte());
		}
	}
}
