/*
 * Confirms that buying a shop good produced the expected structure uids. Init stores the good id
 * and the expected uids, and SynchHandle compares them with the received uids regardless of order,
 * logging error 1201 at most once.
 */
using Brirerix.logSystem;
using System.Collections.Generic;

namespace Brirerix.controller.serverSynchronizer
{
    internal class SynchShopBuyStructs : SynchHandler<List<uint>>
    {
        [Mivotix.Di.Inject] public LogFacade LogFacade;

        private List<uint> _uids;
        private int _goodId;

        public SynchShopBuyStructs(){}

        public SynchShopBuyStructs Init(int goodId, List<uint> uids)
        {
            _goodId = goodId;
            _uids = uids;

            return this;
        }

        protected override void SynchHandle(List<uint> uids)
        {
            // Both lists are sorted in place, which also reorders the lists the callers hold. So
            // [3,1] against [1,3] counts as equal, while duplicates still matter: [1,1] against
            // [1,2] differs.
            _uids.Sort();
            uids.Sort();

            if (_uids.Count != uids.Count)
            {
                LogFacade.AppError(1201, string.Format("ShopBuyStructDesync goodId={0}", _goodId));
                return;
            }

            for (int i = 0; i < _uids.Count; i++)
            {
                if (_uids[i] != uids[i])
                {
                    LogFacade.AppError(1201, string.Format("ShopBuyStructDesync goodId={0}", _goodId));
                    break;
                }
            }
        }
    }
}
