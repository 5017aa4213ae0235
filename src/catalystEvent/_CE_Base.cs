/*
 * Defines the base catalyst event handler and the object-added handler. parse records the type;
 * subclasses read their options and subscribe to game signals there. When their condition holds
 * they call _call, which dispatches the handler's own signal to the callbacks added to it. destroy
 * clears those callbacks, and subclasses extend it to unsubscribe. Values parsed from options live
 * in a string-keyed dictionary.
 */
using Brirerix.comps;
using org.osflash.signals;
using System;
using System.Collections.Generic;
using Mivotix.Di;
using Brirerix.confs;
using Brirerix.objects;
using Brirerix.locations;
using Brirerix.modules;
using Brirerix.model.orders;
using Brirerix.controller.orders;
using Brirerix.controller.academy;
using Brirerix.items;
using Brirerix.modules.storage.model;
using Brirerix.model.items;
using Brirerix.model.provider;
using Brirerix.userData;
using Brirerix.model.proxy;
using Brirerix.model.balancer;

namespace Brirerix.catalystEvent
{
    public class _CE_Base
    {
        protected string _type;
        protected Signal _signal = new Signal();

        private Dictionary<string, object> _params = new Dictionary<string, object>();

        [Inject]
        public SignalMng signals;

        public _CE_Base()
        {

        }

        public virtual Dictionary<string, object> Params
        {
            get { return _params; }
        }

        public virtual Signal signal
        {
            get { return _signal; }            
        }

        public virtual string type
        {
            get { return _type; }
        }

        /// <summary>
        /// Returns defaultValue when the options are null or too short for index, so an empty array
        /// gives -1. An option that is present but not numeric makes int.Parse throw.
        /// </summary>
        protected virtual int _getParam_int(string[] params__, int index = 0, int defaultValue = -1)
        {
            return (params__ == null || params__.Length <= index) ? defaultValue : int.Parse(params__[index]);
        }

        protected virtual string _getParam_string(string[] params__, int index = 0, string defaultValue = null)
        {
            return (params__ == null || params__.Length <= index) ? defaultValue : params__[index];
        }

        public virtual void setParam(string key, object value)
        {
            _params[key] = value;
        }

        public virtual object getParam(string key)
        {
            return _params.ContainsKey(key) ? _params[key] : null;
        }

        /// <summary>
        /// A missing key gives 0, not the -1 that the option readers use for an absent option.
        /// </summary>
        public int getParamInt(string key)
        {
            return _params.ContainsKey(key) ? Convert.ToInt32(_params[key]) : 0;
        }

        public string getParamString(string key)
        {
            return _params.ContainsKey(key) ? Convert.ToString(_params[key]) : null;
        }

        /// <summary>
        /// Subclasses call this first, then read their options and subscribe.
        /// </summary>
        public virtual void parse(string type, string[] array = null)
        {
            _type = type;
        }

        protected virtual void _call()
        {
            _signal.dispatch();
        }

        public virtual void destroy()
        {
            if (_signal != null) _signal.removeAll();
        }
    }

    /// <summary>
    /// Fires through CeObjEventBase._onEvent when an object is added, filtered by the object id
    /// option.
    /// </summary>
    public class _CE_ObjOnMap : CeObjEventBase
    {
        [Inject]
        public BrirerixObjectSignals BrirerixObjectSignals;

        public _CE_ObjOnMap()
        {
        }

        public override void parse(string type, string[] array)
        {
            base.parse(type, array);
            BrirerixObjectSignals.OnAdded.add(_onEvent);
        }

        public override void destroy()
        {
            BrirerixObjectSignals.OnAdded.remove(_onEvent);
            base.destroy();
        }
    }
}
