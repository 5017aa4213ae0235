/*
 * Requests the balancer module list (request 1500) and reports it through COMPLETE once the reply
 * is handled. The reply is a short count followed by that many modules, each read in turn by
 * BalancerModel.FromBuffer.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.model.balancer;
using org.osflash.signals;

namespace Brirerix.net.requests.data_requests.balancer
{
    public class SR_1500_BalancerInit : SocketRequest_Adv
    {
        public Promise<List<BalancerModel>> COMPLETE = new Promise<List<BalancerModel>>();
        
        private List<BalancerModel> _modules;

        public SR_1500_BalancerInit() : base(1500)
        {
        }

        public List<BalancerModel> Modules { get { return _modules; } }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_modules);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            _modules = new List<BalancerModel>();
            // The count is read once, as the loop start. Example: 3 reads three modules, and 0
            // leaves an empty list rather than null.
            for (int i = receiveBuffer.ReadShort(); i > 0; --i)
            {
                var balancerModel = new BalancerModel();
                balancerModel.FromBuffer(receiveBuffer);
                _modules.Add(balancerModel);
            }
        }
    }
}
