/*
 * ChangeActivityInfo carries the values that request 8 serialises. The request always writes the
 * active flag and, only when the flag is false, appends the remaining six fields.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request
{
	public class ChangeActivityInfo 
	{
		public bool IsActive;
		public int ReloadIndex;
		public int Ping;
		public int FPS;
		public bool InitializationComplete;
		public int InitDuration;
		public int RealShopClicksCount;
	}
	
	public class SR_8_ChangeActivity : SocketRequest_Message
	{
		public SR_8_ChangeActivity (ChangeActivityInfo info) : base (8)
		{
			this._sendBuffer.WriteBoolean (info.IsActive);
			if(!info.IsActive)
			{
				// Widths differ: the reload index and FPS go out as bytes, the flag as a boolean,
				// and the other numbers as shorts.
				this._sendBuffer.WriteByte(info.ReloadIndex);
				this._sendBuffer.WriteShort(info.Ping);
				this._sendBuffer.WriteByte(info.FPS);
				this._sendBuffer.WriteBoolean(info.InitializationComplete);
				this._sendBuffer.WriteShort(info.InitDuration);
				this._sendBuffer.WriteShort(info.RealShopClicksCount);
			}
		}
	}
}
