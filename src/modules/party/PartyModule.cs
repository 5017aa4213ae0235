/*
 * Loads the player's party data from the server, then keeps one party controller per player gid:
 * the local player's PartyControl_User and any friends' PartyControl_Friend. Init asks
 * INetBridge_Party for the PartyInfo. When it arrives, the module stores it as Info, takes its
 * activation trigger from PartyModuleInfo and reports InitComplete. After access, both party
 * timestamps are set to the server's current time; on success ready() follows, and its _ready
 * override registers the local controller. States and transitions reach their controller through
 * getControl or user_party.
 */
using System.Collections.Generic;
using Glib.utils;
using Brirerix.modules.party.controller;
using Brirerix.modules.party.data;
using Brirerix.net.bridge;
using Mivotix.Di;
using Brirerix.userData;
using Brirerix.net;

namespace Brirerix.modules.party
{
    public class PartyModule : GameAccessableModule, IStateableModule
    {
        [Inject]
        public IInjector injector;

        [Inject]
        public UserProxy UserProxy;

        [Inject]
        public IServerTime time;

        [Inject]
        public PartyModuleInfo partyModuleInfo;

        [Inject]
        public INetBridge_Party srv;

        /// <summary>
        /// Controllers keyed by player gid; the local player's entry is stored under UserProxy.Gid,
        /// never under -1.
        /// </summary>
        private Dictionary<int, PartyControl_Base> _handlers = new Dictionary<int, PartyControl_Base>();

        private PartyWindowState _windowState = new PartyWindowState();

        #region "getters/setters"

        public virtual int state
        {
            get
            {
                return user_party.state;
            }
        }

        public virtual org.osflash.signals.Signal STATE_CHANGED
        {
            get
            {
                return user_party.STATE_CHANGED;
            }
        }

        /// <summary>
        /// Info is cast with as, so this is null while Info is unset or holds another type.
        /// </summary>
        private PartyInfo _partyInfo
        {
            get
            {
                return Info as PartyInfo;
            }
        }

        public virtual PartyInfo state_info
        {
            get
            {
                return _partyInfo;
            }
        }

        /// <summary>
        /// The local player's PartyControl_User registered when the module gets ready (null before),
        /// so every read returns the same object.
        /// </summary>
        public virtual PartyControl_User user_party
        {
            get
            {
                return getControl() as PartyControl_User;
            }
        }

        public virtual PartyWindowState windowState
        {
            get
            {
                return _windowState;
            }
        }

        #endregion

        #region "Init methods"

        public override void Init()
        {
            base.Init();
            // addOnce makes _initComplete run for the first reply only.
            srv.Init().addOnce(this._initComplete);
        }

        private void _initComplete(PartyInfo info)
        {
            Info = info;
            // Info has to be set before InitComplete so that later steps reading _partyInfo find
            // it.
            Trigger = partyModuleInfo.activate;
            InitComplete();
        }

        protected override void triggerComplete()
        {
        }

        private void _actvateTriggerComplete(bool isSuccess)
        {
            accessComplete(isSuccess);
        }

        #endregion

        #region "overriding methods"

        protected override void _ready()
        {
            base._ready();
            // The -1 is resolved to UserProxy.Gid inside _initControllers, so the controller lands
            // where user_party looks it up; alreadyAccessed comes after this registration because
            // user_party reads from _handlers.
            _initControllers(-1, _partyInfo, new PartyControl_User());
            user_party.alreadyAccessed();
        }

        protected override void accessComplete(bool success)
        {
            // Both timestamps are stamped before base.accessComplete and before ready(), so the
            // controller built in _ready receives info carrying the access time; this happens even
            // when success is false.
            _partyInfo.timestampActivate = time.CurrentTime;
            _partyInfo.timestampState = time.CurrentTime;

            base.accessComplete(success);
            if (success)
            {
                ready();
            }
        }

        #endregion

        /// <summary>
        /// Resolves gid -1 to the local player, injects the controller, stores it (replacing any
        /// earlier entry for that gid) and only then calls init, so the controller is already
        /// reachable through getControl while init runs.
        /// </summary>
        private void _initControllers(int gid, PartyInfo info, PartyControl_Base controllers)
        {
            if (gid == -1)
            {
                gid = UserProxy.Gid;
            }

            injector.InjectInto(controllers);
            _handlers[gid] = controllers;
            controllers.init(gid, info);
        }

        /// <summary>
        /// Example: with UserProxy.Gid 1234, getControl() and getControl(1234) return the same
        /// entry.
        /// </summary>
        public virtual PartyControl_Base getControl(int gid = -1)
        {
            if (gid == -1)
            {
                gid = UserProxy.Gid;
            }

            return _handlers.Get(gid);
        }

        public virtual void initControl_Friends(int gid, PartyInfo info)
        {
            _initControllers(gid, info, new PartyControl_Friend());
        }

        /// <summary>
        /// destroy runs only when Get returned a controller; the key is removed either way.
        /// </summary>
        public virtual void removeControllers(int gid)
        {
            PartyControl_Base pc = _handlers.Get(gid);
            if (pc != null)
            {
                pc.destroy();
            }

            _handlers.Remove(gid);
        }
    }
}
