/*
 * Service request 18 (ServiceType.PROGRESS_TASK) sends the service key, a quest uid, a task index
 * byte and a progress int, and keeps those three values. On completion it dispatches them with the
 * acceptance flag read from the reply.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.service_request
{
	public class SR_S18_ProgressTask : SocketRequest_Adv
	{
		private bool _isAccept;
		private int _questUid;
		private int _taskIndex;
		private int _progress;
		
		public Promise<int, int, int, bool> COMPLETE = new Promise<int, int, int, bool>();

		public SR_S18_ProgressTask (string serviceKey, int questUid, int taskIndex, int progress) : base (18)
		{
			this._questUid = questUid;
			this._taskIndex = taskIndex;
			this._progress = progress;
			this._sendBuffer.WriteString (serviceKey, true);
			this._sendBuffer.WriteInt (questUid);
			this._sendBuffer.WriteByte (taskIndex);
			this._sendBuffer.WriteInt (progress);
		}

		protected override void _handleComplete ()
		{
			base._handleComplete ();
			// Only _isAccept comes from the server; the other three echo what was sent, so
			// subscribers can match the answer to the task.
			this.COMPLETE.dispatch (_questUid, _taskIndex, _progress, _isAccept);
		}
		
		protected override void _handle (ByteArray receiveBuffer)
		{
			base._handle (receiveBuffer);
			_isAccept = receiveBuffer.ReadBoolean ();
		}
	}
}
