/*
 * Clan module that brings the clan connection up in stages and then keeps the clan handlers and
 * the per-clan data provider alive. Init stores the activation trigger from info and asks the
 * bridge for the initial ClansStateInfo. The triggerComplete override asks the server to activate,
 * and only a successful answer sets access and calls ready. The _before_ready hook subscribes to
 * clan changes and kicks and starts Messages; _after_ready creates the invite, news, request,
 * hearts and helps handlers. The data provider exists only while stateInfo reports a clan, and it
 * is rebuilt on every clan change.
 */
using Brirerix.modules.clan.control;
using Brirerix.modules.clan.data;
using Brirerix.modules.clan.dataProvider;
using Brirerix.modules.clan.messages;
using Brirerix.net;
using Brirerix.net.bridge;
using org.osflash.signals;

namespace Brirerix.modules.clan
{
    public class ClansMng : Module
    {

        [Mivotix.Di.Inject] public ClansParserInfo parser;
        [Mivotix.Di.Inject] public IServerTime serverTime;
        [Mivotix.Di.Inject] public INetBridge_Clans srv;

        [Mivotix.Di.Inject] public ClansInfo info;

        /// <summary>
        /// Set only in _initComplete. Both ready hooks dereference it, so it must hold the state
        /// from srv.Init by then.
        /// </summary>
        private ClansStateInfo _stateInfo;

        private ClanClientInvitesReceiver _invitesHandler;
        private ClanClientNewsReceiver _newsHandler;
        private ClanClientRequestsHandler _requestHandler;
        private ClanClientHeartsHandler _heartsHandler;
        private ClanClientHelpsHandler _helpsHandler;
        private ClanDataProvider_ByPackData _dataProvider;
        private Messages _messages;

        //---------------------------
        // SIGNALS
        //---------------------------

        public Signal JOINED_THE_CLAN = new Signal();
        public Signal LEAVED_THE_CLAN = new Signal();
        //---------------------------
        //----------------------------------
        //    PUBLIC METHODS
        //----------------------------------

        public ClansMng() : base()
        {
        }

        public virtual ClansStateInfo stateInfo => _stateInfo;
        public virtual Messages messages => _messages;

        public override void Init()
        {
            _trigger = info.activateTrigger;
            // addOnce attaches _initComplete for a single answer.
            srv.Init().addOnce(_initComplete);
        }

        private void _initComplete(ClansStateInfo stateInfo)
        {
            _stateInfo = stateInfo;
            initComplete();
        }

        protected override void triggerComplete()
        {
            srv.Activate().addOnce(_triggerComplete);
        }

        private void _triggerComplete(bool success)
        {
            // On a failed activation, isAccessed becomes false and ready is not called.
            isAccessed = success;
            if (isAccessed)
            {
                _stateInfo.isAccess = success;
                ready();
            }
        }

        protected override void _after_ready()
        {
            base._after_ready();

            // If the player is already in a clan, the provider is built here; later changes go
            // through _onClanChanged.
            if (stateInfo.inClan)
            {
                _initClanHandler();
            }

            // Each handler receives the shared stateInfo and srv before injection and init. The
            // helps handler receives info instead of srv.
            _invitesHandler = new ClanClientInvitesReceiver()
            {
                stateInfo = stateInfo,
                srv = srv
            };
            injector.InjectInto(_invitesHandler);
            _invitesHandler.init();

            _newsHandler = new ClanClientNewsReceiver()
            {
                stateInfo = stateInfo,
                srv = srv
            };
            injector.InjectInto(_newsHandler);
            _newsHandler.init();

            _requestHandler = new ClanClientRequestsHandler()
            {
                stateInfo = stateInfo,
                srv = srv
            };
            injector.InjectInto(_requestHandler);
            _requestHandler.init();

            _heartsHandler = new ClanClientHeartsHandler()
            {
                stateInfo = stateInfo,
                srv = srv
            };
            injector.InjectInto(_heartsHandler);
            _heartsHandler.init();

            _helpsHandler = new ClanClientHelpsHandler()
            {
                stateInfo = stateInfo,
                info = info
            };
            injector.InjectInto(_helpsHandler);
            _helpsHandler.init();
        }

        protected override void _before_ready()
        {
            base._before_ready();
            // This subscription is what keeps the data provider matched to the current clan.
            stateInfo.clanUpdateSgn.add(_onClanChanged);
            srv.KickedClb.add(_kicked);
            _messages = new Messages();
            injector.InjectInto(_messages);
            _messages.init();
            _messages.play();
        }
        private void _kicked(int clanId)
        {
            // On a kick, the update time is stamped, clanId is set to -1 and LEAVED_THE_CLAN is
            // dispatched.
            stateInfo.timestampUpdate = serverTime.CurrentTime;
            stateInfo.clanId = -1;
            LEAVED_THE_CLAN.dispatch();
        }

        private void _onClanChanged()
        {
            // The old provider is destroyed first, so at most one provider is live. It is rebuilt
            // with the new clanId only when stateInfo still reports a clan.
            _removeClanHandlers();
            if (stateInfo.inClan)
            {
                _initClanHandler();
            }
        }

        private void _removeClanHandlers()
        {
            // When no provider exists, the call does nothing, so repeated removals have no effect.
            if (_dataProvider == null) return;
            _dataProvider.destroy();
            _dataProvider = null;
        }

        private void _initClanHandler()
        {
            // The provider comes from the injector, and eleven sub-providers are added to it
            // before it is configured.
            _dataProvider = injector.GetInstance(typeof(ClanDataProvider_ByPackData)) as ClanDataProvider_ByPackData;
            _dataProvider.add(new ClanDataProvider_Invites());
            _dataProvider.add(new ClanDataProvider_Conditions());
            _dataProvider.add(new ClanDataProvider_Description());
            _dataProvider.add(new ClanDataProvider_UsersStatus());
            _dataProvider.add(new ClanDataProvider_Users());
            _dataProvider.add(new ClanDataProvider_UsersState());
            _dataProvider.add(new ClanDataProvider_Requests());
            _dataProvider.add(new ClanDataProvider_HelpRequests());
            _dataProvider.add(new ClanDataProvider_Hearts());
            _dataProvider.add(new ClanDataProvider_Reputation());
            _dataProvider.add(new ClanDataProvider_News());

            // clanId and both flags are set before init and play.
            _dataProvider.clanId = stateInfo.clanId;
            _dataProvider.rewrite = true;
            _dataProvider.useSubscription = true;
            _dataProvider.init();
            _dataProvider.play();
        }

    }
}
