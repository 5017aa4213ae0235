/*
 * Sends an empty request and reads whether the box is activated. Only when it is does the reply
 * carry an int activation timestamp and a byte-counted slot list. COMPLETE receives all three
 * values.
 */
using System;
using Glib.socket;
using System.Collections.Generic;
using Brirerix.model.box;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.box
{
	public class SR_2100_BoxInit : SocketRequest_Adv
	{
		public Promise<bool, int, List<BoxSlotModel>> COMPLETE = new Promise<bool, int, List<BoxSlotModel>>();
		
		private bool _isActivated;
		private int _timestampActivate;
		private List<BoxSlotModel> _slots;

		public SR_2100_BoxInit() : base(2100) {}

		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_isActivated, _timestampActivate, _slots);
		}
		
		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			_isActivated = receiveBuffer.ReadBoolean();
			// When false nothing else is read, so _timestampActivate stays 0 and _slots stays
			// null.
			if (_isActivated) {
				_timestampActivate = receiveBuffer.ReadInt();
				_slots = new List<BoxSlotModel>();
				for (int i = receiveBuffer.ReadByte(); i > 0; --i) {
					// _slots.Count gives each slot its position: the first slot read gets 0, the
					// second 1, and so on.
					BoxSlotModel model = new BoxSlotModel(_slots.Count);
					// Each slot is laid out as a byte state, an int timestamp and a short box id.
					model.State = receiveBuffer.ReadByte();
					model.Timestamp = receiveBuffer.ReadInt();
					model.BoxId = receiveBuffer.ReadShort();
					_slots.Add(model);
				}
			}
		}
	}
}
