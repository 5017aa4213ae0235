namespace Brirerix.model.proxy.respObj
{
	/// <summary>
	/// Respawn state read from server data: 0 off, 1 complete, 2 growing with a timer.
	/// </summary>
	public class RespStateModel
	{
		public int State;
		public int TimerUid = -1;
		public int Timestamp;

		/// <summary>
		/// Layout: state byte, timestamp int, then the timer uid int only while growing (state 2).
		/// </summary>
		public static RespStateModel FromBuffer(ByteArray bytes)
		{
			var result = new RespStateModel();
			result.State = bytes.ReadByte();
			result.Timestamp = bytes.ReadInt();
			if (result.State == 2) result.TimerUid = bytes.ReadInt();
			return result;
		}
	}
}
