/*
 * Command that refreshes one help request by id. It loads the clan's help-request data through a
 * new provider and asks the server only when the request exists and its state is 0. On success it
 * copies state and lifetime to the outputs. A positive lifetime also extends the local request:
 * party requests add it to timeout, and other requests add it to timestamp. reset destroys the
 * provider.
 */
using Brirerix.modules.clan.data.helpRequest;
using Brirerix.modules.clan.dataProvider;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
    public class ComClan_ActualHelpRequest : ComClanIsClanned
    {

        [Inject] public IInjector injector;
        [Inject] public INetBridge_Clans srv;

        public int requestId;

        //---------------------------
        // OUTPUT
        //---------------------------

        public bool isAccess;
        public int state;
        public int lifetime;

        private ClanDataProvider_HelpRequests _info;
        private ClanHelpRequest_Base _request;

        //---------------------------

        public ComClan_ActualHelpRequest() : base()
        {
        }

        protected override void _execute()
        {
            _info = injector.GetInstance(typeof(ClanDataProvider_HelpRequests)) as ClanDataProvider_HelpRequests;
            _info.clanId = clanId;
            _info.init();
            _info.DATA_UPDATED.addOnce(_onInfoInited);
            _info.play();
        }

        private void _onInfoInited()
        {
            _request = _info.getRequest(requestId);
            // A missing request, or one whose state is not 0, ends the command with an error
            // before any server call.
            if(_request == null || _request.state != 0)
            {
                _execute_complete(OUT_ERROR);
                return;
            }
            srv.HelpRequestsActualRequest(requestId).addOnce(_complete);
        }

        private void _complete(bool isAccess, int state, int lifetime)
        {
            if (!in_proccess) return;
            this.isAccess = isAccess;
            if (isAccess)
            {
                this.state = state;
                this.lifetime = lifetime;
                if (lifetime > 0)
                {
                    // The runtime type decides which field is extended. For a non-party request
                    // with timestamp 1000 and lifetime 60, timestamp becomes 1060.
                    if (_request is ClanHelpRequest_Party)
                    {
                        (_request as ClanHelpRequest_Party).timeout += lifetime;
                    } else
                    {
                        _request.timestamp += lifetime;
                    }
                }
                _execute_complete();
            } else
            {
                _execute_complete(OUT_ERROR);
            }
        }

        public override void reset()
        {
            base.reset();
            // The provider is destroyed only if _execute created it, and after base.reset.
            if (_info == null) return;
            _info.destroy();
            _info = null;
        }
    }
}
