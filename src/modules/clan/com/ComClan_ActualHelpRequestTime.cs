/*
 * Command that asks the server for the time remaining on the player's help request. Validation
 * refuses once requestState is 1.
 */
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
    public class ComClan_ActualHelpRequestTime : ComClanReady
    {

        [Inject] public IInjector injector;
        [Inject] public INetBridge_Clans srv;
        [Inject] public IServerTime serverTime;

        public ComClan_ActualHelpRequestTime() : base()
        {
        }

        protected override void _execute()
        {
            srv.HelpRequestsActualRequestTime().addOnce(_complete);
        }

        protected override bool _isValidate()
        {
            var result = base._isValidate();
            if (!result) return false;
            if (clans.stateInfo.helpsInfo.requestState == 1) return false;
            return true;
        }

        private void _complete(int time)
        {
            if (!in_proccess) return;
            if (time > 0)
            {
                // requestTimestamp is set so that requestTimestamp plus request_lifetime equals
                // the current time plus time. For example, current time 1000, time 200 and
                // request_lifetime 600 give 600.
                clans.stateInfo.helpsInfo.requestTimestamp = serverTime.CurrentTime + time - clans.info.request_lifetime;
            } else
            {
                // A time of zero or less sets requestState to 1, which makes later validations of
                // this command fail.
                clans.stateInfo.helpsInfo.requestState = 1;
            }
            _execute_complete();
        }
    }
}
