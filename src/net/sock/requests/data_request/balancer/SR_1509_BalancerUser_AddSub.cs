/*
 * Sends a gid as an int. The reply holds a gid and a short-counted list of BalancerModel entries,
 * each filled by its own FromBuffer, and COMPLETE receives both.
 */
using Glib.socket;
using System.Collections.Generic;
using org.osflash.signals;
using Brirerix.model.balancer;

namespace Brirerix.net.sock.requests.data_request.balancer
{
	public class SR_1509_BalancerUser_AddSub: SocketRequest_Adv
	{
		private int _gid;

		public Promise<int, List<BalancerModel>> COMPLETE = new Promise<int, List<BalancerModel>>();
		/// <summary>
		/// Created with the instance, so COMPLETE gets a non-null list even when the reply holds no
		/// entries.
		/// </summary>
		private List<BalancerModel> _modules = new List<BalancerModel>();

		public SR_1509_BalancerUser_AddSub (int gid) : base(1509) {
			_sendBuffer.WriteInt(gid);
		}

		protected override void _handleComplete () {
			base._handleComplete();
			COMPLETE.dispatch(_gid, _modules);
		}

		protected override void _handle (ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			_gid = receiveBuffer.ReadInt();

			// size is read once in the initializer, and a size of 0 skips the body entirely.
			for (int size = receiveBuffer.ReadShort(), i = 0; i < size; ++i) {
				var module = new BalancerModel();
				module.FromBuffer(receiveBuffer);
				_modules.Add(module);
			}
		}
	}
}
