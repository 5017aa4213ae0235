/*
 * Command that refreshes the shared free-help state from the server. It sets the help count,
 * replaces the uid only when the timestamp differs, and sets timestampUpdate to the current time
 * plus the remaining lifetime.
 */
using Brirerix.net;
using Brirerix.net.bridge;

namespace Brirerix.modules.clan.com
{
    public class ComClan_ActualFreeHelps : ComClanReady
    {

        [Mivotix.Di.Inject] public INetBridge_Clans srv;
        [Mivotix.Di.Inject] public IServerTime serverTime;

        public data.ClanHelpStateInfo info;

        public ComClan_ActualFreeHelps() : base()
        {
        }

        protected override void _execute()
        {
            srv.HelpRequestsActualFreeHelps().addOnce(_complete);
        }

        /// <summary>
        /// This callback calls _execute_complete and does not check in_proccess.
        /// </summary>
        private void _complete(int helpsCount, int timestamp, int lifetime)
        {
            info.helpsCount = helpsCount;
            if (info.uid != timestamp) info.uid = timestamp;
            // A negative lifetime counts as 0. With lifetime 300 at current time 1000,
            // timestampUpdate becomes 1300.
            info.timestampUpdate = (lifetime > 0 ? lifetime : 0) + serverTime.CurrentTime;
            _execute_complete();
        }
    }
}
