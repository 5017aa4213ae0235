/*
 * Built with no payload. Each incoming message is read as an int gid plus one BalancerModel, and
 * both are dispatched through the COMPLETE signal.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.model.balancer;

namespace Brirerix.net.sock.requests.data_request.balancer
{
	public class SR_1511_BalancerUser_Updated: SocketRequest_Callback
	{
		public Signal<int, BalancerModel> COMPLETE = new Signal<int, BalancerModel>();
		/// <summary>
		/// Stays -1 until a message has been read.
		/// </summary>
		private int _gid = -1;
		private BalancerModel _module;

		public SR_1511_BalancerUser_Updated() : base(1511) {}

		protected override void _handleComplete () {
			base._handleComplete();
			COMPLETE.dispatch(_gid, _module);
		}

		protected override void _handle (ByteArray receiveBuffer) {
			base._handle(receiveBuffer);

			_gid = receiveBuffer.ReadInt();
			// A new model is made for each message, so a model already dispatched is not
			// overwritten by the next one.
			_module = new BalancerModel();
			_module.FromBuffer(receiveBuffer);
		}
	}
}
