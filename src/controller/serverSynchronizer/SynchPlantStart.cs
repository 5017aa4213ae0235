/*
 * Verifies a plant start. Init stores the plant id with the expected recipe and timer uids, and
 * SynchHandle compares the received uids and logs error 502 for the first one that differs.
 */
using Brirerix.logSystem;

namespace Brirerix.controller.serverSynchronizer
{
    internal class SynchPlantStart : SynchHandler<int, int>
    {
        [Mivotix.Di.Inject] public LogFacade LogFacade;

        private int _plantId;
        private int _recipeUid;
        private int _timerUid;

        public SynchPlantStart(){}

        public SynchPlantStart Init(int plantId, int recipeUid, int timerUid)
        {
            _plantId = plantId;
            _recipeUid = recipeUid;
            _timerUid = timerUid;

            return this;
        }

        protected override void SynchHandle(int recipeUid, int timerUid)
        {
            // The recipe is checked before the timer, so at most one line is logged. For plantId 3
            // expecting recipe 5 but receiving 7, the message ends "plantId=3 5!=7".
            if (_recipeUid != recipeUid)
            {
                LogFacade.AppError(502, string.Format("PlantStartDesync.recipeUid! plantId={0} {1}!={2}", _plantId, _recipeUid, recipeUid));
            }
            else if (_timerUid != timerUid)
            {
                LogFacade.AppError(502, string.Format("PlantStartDesync.timerUid! plantId={0} {1}!={2}", _plantId, _timerUid, timerUid));
            }
        }
    }
}
