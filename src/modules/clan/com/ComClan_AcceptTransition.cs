/*
 * Command that accepts a status transition aimed at the current player. Validation requires the
 * transition's target gid to equal the player's gid. _execute loads the clan's user-status data
 * through a new provider and waits for its first DATA_UPDATED. If the loaded data still holds the
 * transition, the server is asked to accept it; otherwise the command ends with an error. reset
 * destroys the provider.
 */
using Brirerix.modules.clan.dataProvider;
using Brirerix.net.bridge;
using Brirerix.userData;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
    public class ComClan_AcceptTransition : ComClanIsClanned
    {

        [Inject] public INetBridge_Clans srv;
        [Inject] public IInjector injector;

        public data.ClanUserStatus_Transition transition;

        [Inject] public UserProxy UserProxy;

        private ClanDataProvider_UsersStatus _statusProvider;

        public ComClan_AcceptTransition() : base()
        {
        }

        protected override void _execute()
        {
            _statusProvider = injector.GetInstance(typeof(ClanDataProvider_UsersStatus)) as ClanDataProvider_UsersStatus;
            _statusProvider.clanId = clans.stateInfo.clanId;
            _statusProvider.init();
            // The handler is attached before play, so even an update dispatched during play
            // reaches _dataInit.
            _statusProvider.DATA_UPDATED.addOnce(_dataInit);
            _statusProvider.play();
        }

        protected override bool _isValidate()
        {
            var result = base._isValidate();
            if (!result) return false;
            if (transition.targetGid != UserProxy.Gid) return false;
            return true;
        }

        private void _dataInit()
        {
            // The transition is checked against freshly loaded status data rather than only the
            // copy the caller passed in.
            if (!_statusProvider.hasTransition(transition))
            {
                _execute_complete(OUT_ERROR);
                return;
            }
            srv.TransitionAccept(clans.stateInfo.clanId, transition).addOnce(_accepted);
        }

        private void _accepted(bool isAccess)
        {
            if (!in_proccess) return;
            if (isAccess)
            {
                _execute_complete();
            }
            else
            {
                _execute_complete(OUT_ERROR);
            }
        }

        public override void reset()
        {
            base.reset();
            // base.reset runs first; the provider is destroyed only if _execute created one.
            if (_statusProvider != null) _statusProvider.destroy();
            _statusProvider = null;
        }
    }
}
