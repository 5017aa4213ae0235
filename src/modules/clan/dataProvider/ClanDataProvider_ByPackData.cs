/*
 * Groups several clan data providers into one composite behavior so callers can configure,
 * validate and listen to them as a unit. The clanId, rewrite and useSubscription settings are
 * stored here and pushed to every provider already held, and _initProvider copies them into any
 * provider registered later through _init or add. _initProvider also records each provider in _map
 * under its exact runtime type, and the typed accessors such as users or hearts read from that
 * map. While started, each provider's DATA_UPDATED is forwarded to this object's own DATA_UPDATED,
 * so a listener hears one signal whichever provider changed.
 */
using Brirerix.modules.clan.subscription;
using Glib.behavior;
using Glib.utils;
using org.osflash.signals;
using System;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.modules.clan.dataProvider
{
    public class ClanDataProvider_ByPackData : B_Composite
    {
        [Inject]
        public ClanDataSubMng clanSubs = null;

        /// <summary>
        /// _behaviors may also hold behaviors that are not a ClanDataProvider_Base (add permits
        /// them); the loops below cast with "as" and skip those.
        /// </summary>
        public ClanDataProvider_ByPackData(List<ClanDataProvider_Base> providers)
            : base(null)
        {
            // Providers are put straight into _behaviors rather than through add, so they have no
            // _map entry and have received no settings until _init runs.
            _behaviors = new List<Behavior>();
            if (providers != null)
            {
                foreach (ClanDataProvider_Base each in providers)
                {
                    _behaviors.Add(each);
                }
            }
        }

        public ClanDataProvider_ByPackData() : this(null)
        {
        }

        /// <summary>
        /// True only when every held ClanDataProvider_Base reports data_is_validated; other
        /// behaviors are ignored, and an empty composite counts as having data.
        /// </summary>
        public Boolean hasData { 
            get { 
                foreach (Behavior eachBehaviour in _behaviors)
                {
                    ClanDataProvider_Base provider = eachBehaviour as ClanDataProvider_Base;
                    if (provider != null && !provider.data_is_validated) return false;
                }
            return true;
            }
        }

        private int _clanId = -1;
        public virtual int clanId
        {
            get { return _clanId; }
            // Setting the id pushes it to each provider held now, so setting 42 leaves every
            // provider's clanId at 42; providers registered later copy it in _initProvider, and -1
            // stands until a value is set.
            set { 
                        _clanId = value;
                        foreach (Behavior eachBehaviour in _behaviors)
                        {
                            ClanDataProvider_Base provider = eachBehaviour as ClanDataProvider_Base;
                            if (provider != null) provider.clanId = _clanId;
                        }
                    }
        }

        /// <summary>
        /// Kept here so later providers receive it through _initProvider; the setter pushes it to
        /// current ones, and useSubscription below works the same way.
        /// </summary>
        private bool _rewrite;
        public virtual bool rewrite
        {
            get { return _rewrite; }
            set
            {
                _rewrite = value;
                foreach (Behavior eachBehaviour in _behaviors)
                {
                    ClanDataProvider_Base provider = eachBehaviour as ClanDataProvider_Base;
                    if (provider != null) provider.rewrite = _rewrite;
                }
            }
        }

        private bool _useSubscription;

        public virtual bool useSubscription
        {
            get { return _useSubscription; }
            set
            {
                _useSubscription = value;
                foreach (Behavior eachBehaviour in _behaviors)
                {
                    ClanDataProvider_Base provider = eachBehaviour as ClanDataProvider_Base;
                    if (provider != null) provider.useSubscription = _useSubscription;
                }
            }
        }

        /// <summary>
        /// Created lazily by DATA_UPDATED; _onDataUpdated checks it for null, so provider updates
        /// are dropped until some caller has read the property.
        /// </summary>
        private Signal _DATA_UPDATED;
        public virtual Signal DATA_UPDATED
        {
            get { if (_DATA_UPDATED == null) _DATA_UPDATED = new Signal();
                return _DATA_UPDATED;
            }
        }

        //------------------------providers------------------------------------
        public virtual ClanDataProvider_Conditions condtions
        {
            get
            {
                // Each accessor looks a provider up by its exact class, so a subclass instance,
                // keyed under its own type, is not returned here, and only the last registered
                // provider of a class is reachable.
                return _getProvider(typeof(ClanDataProvider_Conditions)) as ClanDataProvider_Conditions;
            }
        }

        public virtual ClanDataProvider_Description description
        {
            get
            {
                return _getProvider(typeof(ClanDataProvider_Description)) as ClanDataProvider_Description;
            }
        }

        public virtual ClanDataProvider_Hearts hearts
        {
            get
            {
                return _getProvider(typeof(ClanDataProvider_Hearts)) as ClanDataProvider_Hearts;
            }
        }

        public virtual ClanDataProvider_Users users
        {
            get
            {
                return _getProvider(typeof(ClanDataProvider_Users)) as ClanDataProvider_Users;
            }
        }

        public virtual ClanDataProvider_HelpRequests help_requests
        {
            get { return _getProvider(typeof(ClanDataProvider_HelpRequests)) as ClanDataProvider_HelpRequests; }
        }

        public virtual ClanDataProvider_Invites invites
        {
            get{return _getProvider(typeof(ClanDataProvider_Invites)) as ClanDataProvider_Invites;}
        }

        public virtual ClanDataProvider_UsersState user_state
        {
            get { return _getProvider(typeof(ClanDataProvider_UsersState)) as ClanDataProvider_UsersState; }
        }

        public virtual ClanDataProvider_UsersStatus user_status
        {
            get { return _getProvider(typeof(ClanDataProvider_UsersStatus)) as ClanDataProvider_UsersStatus; }
        }

        //-----------------------------------------------------------------------
        public virtual void validate()
        {
            foreach (Behavior eachBehaviour in _behaviors)
            {
                ClanDataProvider_Base provider = eachBehaviour as ClanDataProvider_Base;
                if (provider != null) provider.validate();
            }
        }


        //========================= OVERRIDES =====================================
        protected override void _init()
        {
            // Runs the base initialisation first, then gives each constructor-supplied provider
            // its _map entry and the current clanId, rewrite and useSubscription.
            base._init();
            foreach (Behavior eachBehaviour in _behaviors)
            {
                ClanDataProvider_Base provider = eachBehaviour as ClanDataProvider_Base;
                _initProvider(provider);
            }

        }

        public override void add(Behavior behavior){
            base.add(behavior);
            ClanDataProvider_Base provider = behavior as ClanDataProvider_Base;
            if (provider == null) return;
            _initProvider(provider);
            // When _inProccess is true, the new provider joins the DATA_UPDATED forwarding that
            // _start set up for the others and is validated at once.
            if (_inProccess){
               provider.DATA_UPDATED.add(_onDataUpdated);
               provider.validate();
            }
        }

        public override void remove(Behavior behavior)
        {
            // Only the _map entry for the provider's runtime type is dropped; because the key is
            // the type, this clears that entry even if another provider of the same class had
            // replaced it.
            base.remove(behavior);
            ClanDataProvider_Base provider = behavior as ClanDataProvider_Base;
            if (provider == null) return;
            Type targetClass = provider.GetType();
            _map.Remove(targetClass);
        }

        void _initProvider(ClanDataProvider_Base provider)
        {
            if (provider == null)
                return;
            provider.clanId = _clanId;
            provider.rewrite = _rewrite;
            provider.useSubscription = _useSubscription;
            Type providerClass = provider.GetType();
            // Indexer assignment, so a second provider of the same class replaces the first in
            // _map instead of throwing.
            _map[providerClass] = provider;
        }

        protected override void _start()
        {
            // Subscriptions go in before base._start, so updates dispatched while the base starts
            // already reach _onDataUpdated.
            foreach (Behavior eachBehaviour in _behaviors)
            {
                ClanDataProvider_Base provider = eachBehaviour as ClanDataProvider_Base;
                if (provider != null) provider.DATA_UPDATED.add(_onDataUpdated);
            }
            base._start();
        }

        void _onDataUpdated()
        {
            if (_DATA_UPDATED != null)
                _DATA_UPDATED.dispatch();
        }

        protected override void _stop()
        {
            // Mirrors _start: each provider's DATA_UPDATED is released before the base stops.
            foreach (Behavior eachBehaviour in _behaviors)
            {
                ClanDataProvider_Base provider = eachBehaviour as ClanDataProvider_Base;
                if (provider != null) provider.DATA_UPDATED.remove(_onDataUpdated);
            }
            base._stop();
        }

        private Dictionary<Type, ClanDataProvider_Base> _map = new Dictionary<Type, ClanDataProvider_Base>();
        protected virtual ClanDataProvider_Base _getProvider(Type providerClass)
        {
            return _map.Get(providerClass);
        } 
    }
}
