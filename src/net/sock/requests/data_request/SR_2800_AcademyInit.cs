/*
 * Requests the academy state (request 2800) and reports the active flag, activation timestamp, box
 * count and item levels through COMPLETE. The reply is parsed in _handle, and _handleComplete
 * dispatches whatever was read.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.model.academy;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
    public class SR_2800_AcademyInit : SocketRequest_Adv
    {
        public Promise<bool, int, int, List<AcademyItemStateModel>> COMPLETE = new Promise<bool, int, int, List<AcademyItemStateModel>>();

        private bool _isActive;
        private int _timestampActivate;
        private int _boxCount;
        private List<AcademyItemStateModel> _items;

        public SR_2800_AcademyInit() : base(2800)
        {
            
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_isActive, _timestampActivate, _boxCount, _items);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            _isActive = receiveBuffer.ReadBoolean();
            // An inactive academy sends nothing more, so COMPLETE then carries false, 0, 0 and a
            // null list.
            if (!_isActive)
            {
                return;
            }
            
            _timestampActivate = receiveBuffer.ReadInt();
            _items = new List<AcademyItemStateModel>();
            // Each item is two shorts: the item id, then the level.
            for (int i = receiveBuffer.ReadShort(); i > 0; --i)
            {
                AcademyItemStateModel model = new AcademyItemStateModel();
                model.ItemId = receiveBuffer.ReadShort();
                model.Level = receiveBuffer.ReadShort();
                
                _items.Add(model);
            }

            // The box count comes after the item list, so it has to be read after the loop.
            _boxCount = receiveBuffer.ReadShort();
        }
    }
}
