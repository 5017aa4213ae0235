/*
 * Command that refreshes the shared hearts state from the server. When the uid matches the stored
 * one, only state and the expiry timestamp change. A new uid also moves info to that period
 * through updateCurrentPeriod and replaces awards when the answer carries them.
 */
using Brirerix.modules.clan.data;
using Brirerix.net;
using Brirerix.net.bridge;

namespace Brirerix.modules.clan.com
{
    public class ComClan_ActualHeartsModule : ComClanReady
    {
        [Mivotix.Di.Inject] public INetBridge_Clans srv;
        [Mivotix.Di.Inject] public IServerTime serverTime;
        public data.ClanHeartsStateInfo info;

        public ComClan_ActualHeartsModule() : base()
        {
        }

        protected override void _execute()
        {
            srv.HeartsActual().addOnce(_onActual);
        }

        private void _onActual(int uid, int lifetime, int state, ClanHeartsAward awards)
        {
            if (!in_proccess) return;
            // A lifetime of 0 becomes 1, so with current time 500 the timestamp is 501 and never
            // equals the current time. Negative values are left as they are.
            if (lifetime == 0) lifetime = 1;
            if (uid == info.uid)
            {
                info.state = state;
                info.timestamp = lifetime + serverTime.CurrentTime;
            }
            else
            {
                info.timestamp = lifetime + serverTime.CurrentTime;
                info.state = state;
                info.updateCurrentPeriod(uid);
                if (awards != null)  info.awards = awards;
            }
            _execute_complete();
        }
    }
}
