/*
 * Lets callers attach callbacks to catalyst events named by link strings such as "type/opt1/opt2".
 * Handlers are built through EventsFactory and cached one per distinct link, so callbacks with the
 * same link share one handler. A key may hold several links separated by ';', and each is handled
 * on its own. Removing the last callback from a handler destroys it and drops it from the cache,
 * so a later subscription builds a fresh handler.
 */
using System;
using Brirerix.comps;
using org.osflash.signals;
using System.Collections.Generic;
using Mivotix.Di;
using Brirerix.confs;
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
using Brirerix.locations;
using Brirerix.objects;

namespace Brirerix.catalystEvent
{
	public class GameEventsMng : GameModule, IGameEventsMng
    {
        [Inject]
        public EventsFactory factory;
        [Inject]
        public IInjector injector;

		/// <summary>
		/// This link needs no handler: its callback runs at once and nothing is registered.
		/// </summary>
		public const string NONE = "none";

        private Dictionary<string, _CE_Base> _handlers = new Dictionary<string, _CE_Base>();

        public GameEventsMng() 
        {
        }

        public override void Init()
        {
            base.Init();
            InitComplete();
        }

        /// <summary>
        /// Throws on null info. The handler is injected before init receives the info and this
        /// manager.
        /// </summary>
        public TriggerHandler triggerHandler_byInfo(TriggerInfo info)
        {
            if (info == null) throw new Exception("GameEventsMng::triggerHandler_byInfo info is NULL");

            TriggerHandler result = new TriggerHandler();
            injector.InjectInto(result);
            result.init(info, this);

            return result;
        }

		/// <summary>
		/// The cache is keyed by the whole link, so "level/5" and "level/6" get separate handlers.
		/// The split follows the same rule as EventsFactory.getHandler2.
		/// </summary>
		private _CE_Base _getHandler(string link)
        {
            _CE_Base result = _handlers.ContainsKey(link) ? _handlers[link] : null;
            if (result == null)
            {
                string[] source = link.Split(new char[1] { '/' });
                string type = source[0];
                string[] opts = new string[source.Length - 1];
                Array.Copy(source, 1, opts, 0, opts.Length);

                result = factory.getHandler(type, opts);
                _handlers[link] = result;
            }

            return result;
        }

		public void addEventClb(string eventKey, Action callback)
        {
            if (eventKey == null) return;

            // Example: "level/5;none" subscribes the callback to level 5 and also calls it
            // immediately for the "none" part.
            string[] eventsKeys = eventKey.Split(new char[1] { ';' });
            if (eventsKeys != null)
            {
                foreach (string targetEventKey in eventsKeys)
                {
                    _addTargetEventClb(targetEventKey, callback);
                }
            }
        }

		public void removeEventClb(string eventKey, Action callback)
        {
            if (eventKey == null) return;

            string[] eventsKeys = eventKey.Split(new char[1] { ';' });
            if (eventsKeys != null)
            {
                foreach (string targetEventKey in eventsKeys)
                {
                    _removeTargetEventClb(targetEventKey, callback);
                }
            }
        }

		private void _addTargetEventClb(string targetEventKey, Action callback)
        {
			if (targetEventKey == NONE)
            {
                if (callback != null) callback();
                return;
            }

            if (targetEventKey != null)
            {
                var handler = _getHandler(targetEventKey);
                handler.signal.add(callback);
            }
        }

		/// <summary>
		/// Links that were never cached, such as "none", are ignored. In the shown subclasses,
		/// destroy also unsubscribes the handler from the game signals it listened to.
		/// </summary>
		private void _removeTargetEventClb(string targetEventKey, Action callback)
        {
            _CE_Base handler = _handlers.ContainsKey(targetEventKey) ? _handlers[targetEventKey] : null;
            if (handler != null)
            {
                handler.signal.remove(callback);
                if (handler.signal.numListeners <= 0)
                {
                    handler.destroy();
                    handler = null;
                    _handlers.Remove(targetEventKey);
                }
            }
        }
    }
}
