/*
 * Command that finds how much time is left on a clan user state and puts it in the time output.
 * For another player's state, it computes the value locally: the lifetime for that state type from
 * clans.info, minus the time elapsed since the state's timestamp, floored at zero. For the
 * player's own state, it loads the clan's user-state data, checks that the state is still present
 * and asks the server. Both paths finish in _actuleState, which fills isAccess and time and then
 * completes or ends with an error.
 */
using Brirerix.modules.clan.dataProvider;
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.userData;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
    public class ComClan_ActualBan : ComClanIsClanned
    {

        [Inject] public IInjector injector;
        [Inject] public INetBridge_Clans srv;
        [Inject] public IServerTime serverTime;
        [Inject] public UserProxy UserProxy;

        public data.ClanUserState userState;

        //---------------------------
        // OUTPUT
        //---------------------------

        public int time;
        public bool isAccess;

        private ClanDataProvider_UsersState _userStateProvider;

        //---------------------------

        public ComClan_ActualBan() : base()
        {
        }

        protected override void _execute()
        {
            if (userState.gid != UserProxy.Gid)
            {
                // An unknown state type has no lifetime to count down, so the command ends with an
                // error.
                var stateInfo = clans.info.getUserState(userState.state);
                if (stateInfo == null)
                {
                    _execute_complete(OUT_ERROR);
                    return;
                }
                // With lifetime 3600, timestamp 1000 and current time 2000, diftime is 1000 and
                // timelife is 2600. At current time 5000, timelife would be -400 and is clamped to
                // 0.
                var diftime = serverTime.CurrentTime - userState.timestamp;
                var timelife = stateInfo.lifetime - diftime;
                if (timelife < 0) timelife = 0;
                // The local path always reports access and completes synchronously, inside
                // _execute.
                _actuleState(true, timelife);
            }
            else
            {
                _userStateProvider = injector.GetInstance(typeof(ClanDataProvider_UsersState)) as ClanDataProvider_UsersState;
                _userStateProvider.clanId = clanId;
                _userStateProvider.init();
                _userStateProvider.DATA_UPDATED.addOnce(_onDataInited);
                _userStateProvider.play();
            }
        }

        private void _onDataInited()
        {
            // The server is asked only if the freshly loaded data still contains this state.
            if (!_userStateProvider.hasState(userState))
            {
                _execute_complete(OUT_ERROR);
                return;
            }
            srv.ActualState(clanId, userState).addOnce(_actuleState);
        }

        private void _actuleState(bool isAccess, int time)
        {
            if (!in_proccess) return;
            this.isAccess = isAccess;
            this.time = time;

            if (!isAccess)
            {
                _execute_complete(OUT_ERROR);
            }
            else
            {
                _execute_complete();
            }
        }

        public override void reset()
        {
            base.reset();
            if (_userStateProvider != null) _userStateProvider.destroy();
            _userStateProvider = null;
        }
    }
}
