/*
 * Init records the timer uid expected for the object respId. SynchHandle compares it with the
 * received uid and logs error 601 showing both values, for example "respId=4 10!=12".
 */
using Brirerix.logSystem;

namespace Brirerix.controller.serverSynchronizer
{
    internal class SynchRespObjStart : SynchHandler<int>
    {
        [Mivotix.Di.Inject] public LogFacade LogFacade;

        private int _respId;
        private int _timerUid;

        public SynchRespObjStart(){}

        public SynchRespObjStart Init(int respId, int timerUid)
        {
            _respId = respId;
            _timerUid = timerUid;

            return this;
        }

        protected override void SynchHandle(int timerUid)
        {
            if (_timerUid != timerUid)
            {
                LogFacade.AppError(601, string.Format("RespObjStartDesync.timerUid! respId={0} {1}!={2}", _respId, _timerUid, timerUid));
            }
        }
    }
}
