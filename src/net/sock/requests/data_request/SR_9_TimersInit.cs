/*
 * Request 9 parses a short-counted list of timers, then an optional trailing int last uid, and
 * sends both out through COMPLETE. Each timer is an int uid and an int timestamp, followed by a
 * counted list of short parameters.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.model.proxy.timers;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_9_TimersInit : SocketRequest_Adv
	{
		private List<TimerModel> _timers;
		private int _lastUid;
		
		public Promise<List<TimerModel>, int> COMPLETE = new Promise<List<TimerModel>, int>();

		public SR_9_TimersInit () : base (9)
		{
		}

		protected override void _handleComplete ()
		{
			base._handleComplete ();
			COMPLETE.dispatch (this._timers, this._lastUid);
		}
		
		protected override void _handle (ByteArray receiveBuffer)
		{
			base._handle (receiveBuffer);
			this._timers = new List<TimerModel> ();
			for (int i = receiveBuffer.ReadShort (); i>0; i--)
			{
				TimerModel timer = new TimerModel ();
				timer.Uid = receiveBuffer.ReadInt ();
				timer.Timestamp = receiveBuffer.ReadInt ();
				int paramsCount = receiveBuffer.ReadShort();
				// The parameters are read and discarded only to move the buffer to the next timer.
				while (paramsCount > 0)
				{
					receiveBuffer.ReadShort();
					paramsCount--;
				}
				this._timers.Add (timer);
			}
			// _lastUid stays 0 when fewer than four bytes remain.
			if(receiveBuffer.BytesAvailable >= 4)
			{
				this._lastUid = receiveBuffer.ReadInt ();
			}
		}
	}
}
