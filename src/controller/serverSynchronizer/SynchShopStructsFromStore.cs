/*
 * Confirms that placing structures from storage yielded the expected uids. Init records the object
 * id and uids, and SynchHandle compares them with the received uids as sorted lists, logging error
 * 1301 once if the counts or any element differ.
 */
using Brirerix.logSystem;
using System.Collections.Generic;

namespace Brirerix.controller.serverSynchronizer
{
    internal class SynchShopStructsFromStore : SynchHandler<List<uint>>
    {
        [Mivotix.Di.Inject] public LogFacade LogFacade;

        private List<uint> _uids;
        private int _objectId;

        public SynchShopStructsFromStore(){}

        public SynchShopStructsFromStore Init(int objectId, List<uint> uids)
        {
            _objectId = objectId;
            _uids = uids;

            return this;
        }

        protected override void SynchHandle(List<uint> uids)
        {
            // Sorting both lists in place makes the comparison independent of order and mutates
            // both lists.
            _uids.Sort();
            uids.Sort();

            if (_uids.Count != uids.Count)
            {
                LogFacade.AppError(1301, string.Format("StructFromStoreDesync objectId={0}", _objectId));
                return;
            }

            for (int i = 0; i < _uids.Count; i++)
            {
                // The break after the first mismatch keeps the log to a single entry.
                if (_uids[i] != uids[i])
                {
                    LogFacade.AppError(1301, string.Format("StructFromStoreDesync objectId={0}", _objectId));
                    break;
                }
            }
        }
    }
}
