/*
 * Reads one boolean from the reply to the activation request into _isAccess. COMPLETE dispatches
 * that flag once handling completes, and it is false until _handle has run.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.requests.data_requests.quests
{
	public class SR_4701_NewQuestsActivate : SocketRequest_Adv
	{
		private bool _isAccess;

		public readonly Promise<bool> COMPLETE = new Promise<bool>();

		public SR_4701_NewQuestsActivate() : base(4701)
		{
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_isAccess);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_isAccess = receiveBuffer.ReadBoolean();
		}
	}
}
