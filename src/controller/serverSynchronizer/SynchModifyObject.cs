/*
 * Checks a modify-object result against values recorded beforehand: Init stores the expected flag,
 * uid and id and returns this for chaining, then SynchHandle compares the values it receives and
 * logs error 801 on a mismatch.
 */
using Brirerix.logSystem;
using Brirerix.model.proxy;

namespace Brirerix.controller.serverSynchronizer
{
    internal class SynchModifyObject : SynchHandler<bool, int, int>
    {
        [Mivotix.Di.Inject] public LogFacade LogFacade;

        private bool _isAccept;
        private int _uid;
        private int _id;

        public SynchModifyObject(){}

        public SynchModifyObject Init(bool isAccept, int uid, int id)
        {
            _isAccept = isAccept;
            _uid = uid;
            _id = id;

            return this;
        }

        /// <summary>
        /// The checks run in the order isAccept, uid, id and stop at the first difference, so if
        /// both uid and id differ only the uid line is logged.
        /// </summary>
        protected override void SynchHandle(bool isAccept, int uid, int id)
        {
            if (_isAccept != isAccept)
            {
                LogFacade.AppError(801, string.Format("ModifyObjectDesync isAccept={0}", isAccept));
            }
            else if (_uid != uid)
            {
                LogFacade.AppError(801, string.Format("ModifyObjectDesync uid={0}", uid));
            }
            else if (_id != id)
            {
                LogFacade.AppError(801, string.Format("ModifyObjectDesync id={0}", id));
            }
        }
    }
}
