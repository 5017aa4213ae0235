/*
 * Loads event state through the server bridge, builds one controller per configured event and
 * relays their state changes. Init injects a state factory and asks srv to initialise. The
 * callback then gives each event model a saved or freshly made state, a controller and an
 * observer, and calls initComplete. When the access trigger completes, a ComEvent_Access command
 * runs, and ready follows only if the state then reports access. Controllers are played in
 * _before_ready and destroyed with the manager.
 */
using Brirerix.modules.events.data;
using Brirerix.net.bridge;
using org.osflash.signals;
using System;
using Brirerix.modules.events.controller;
using System.Collections.Generic;
using Glib.utils;
using Mivotix.Di;
using Brirerix.confs.info_mng;
using Brirerix.modules.events.com;
using Brirerix.catalystEvent;

namespace Brirerix.modules.events
{
	public class EventManager : Module
	{
		[Inject]
		public EventsInfoManager infoManager = null;

		[Inject]
		public global::Brirerix.net.bridge.INetBridge_Events srv = null;


		/// <summary>
		/// Created lazily; _changeState skips dispatch until someone has asked for the signal.
		/// </summary>
		private Signal<int, int> _EVENT_CHANGE_STATE;

		/// <summary>
		/// Keyed by event model id, with one controller per configured event.
		/// </summary>
		private Dictionary<int, B_EventController> _controllers = new Dictionary<int, B_EventController>();

		private EventStateInfo_Fct _eventFct;
		private EventsMngStateInfo _stateInfo;
		public virtual EventsMngStateInfo stateInfo
		{	
			get{ return _stateInfo; }
		}

		public virtual Signal<int, int> EVENT_CHANGE_STATE
		{
			get{
				if(_EVENT_CHANGE_STATE==null)
					_EVENT_CHANGE_STATE = new Signal<int, int>();

				return _EVENT_CHANGE_STATE;
			}
		}

		public EventManager ()
		{
		}


		public override void Init()
		{
			_eventFct = new EventStateInfo_Fct();
			injector.InjectInto(_eventFct);

			// addOnce, so the init callback is handled at most once.
			srv.Init(_eventFct).addOnce(_onInited);
		}


		public virtual B_EventController getController(int id)
		{
			return _controllers.Get(id);
		}


		protected override void _before_ready()
		{
			base._before_ready ();

			foreach(B_EventController c in _controllers.Values)
			{
				c.play();
			}
		}


		protected override void triggerComplete()
		{
            // The command comes from the injector, receives the current state and reports back
            // through finish.
            ComEvent_Access access = injector.GetInstance(typeof(ComEvent_Access)) as ComEvent_Access;

            access.finish.addOnce(_onAccessComplete);

            access.info = _stateInfo;
            access.execute();
		}

		public override void Destroy()
		{
			if(_controllers!=null)
			{
				foreach(B_EventController i in _controllers.Values)
				{
					i.destroy();
				}

				// Nulling the dictionary makes a second Destroy skip the loop.
				_controllers = null;
			}

			base.Destroy();
		}


		private void _onInited(EventsMngStateInfo info)
		{
			_stateInfo = info;

			// The access flag and the activation trigger are taken from the server snapshot and
			// the event config.
			isAccessed = info.isAccess;

			_trigger = infoManager.activate_trigger;

			foreach(EventModel_Base mod in infoManager.eventsInfo.Values)
			{
				// An event with no saved state gets a default from the factory. The default is
				// also stored, so later getEvent lookups find it.
				EventStateInfo_Base stInfo = _stateInfo.getEvent(mod.id);
				if(stInfo==null)
				{
					stInfo = _eventFct.initModel(mod.id);
					
					_stateInfo.addEvent(stInfo);
				}

				B_EventController c = _constructController(mod, stInfo);
				injector.InjectInto(c);

				// The indexer overwrites, so a repeated id keeps the last controller.
				_controllers[mod.id] = c;

				// Turns the controller's parameterless STATE_CHANGED into a signal that carries
				// the controller, so _changeState knows which id changed.
				EventStateObserver observer = new EventStateObserver(c);
				observer.CHANGE.add(_changeState);


				// init runs after injection and registration.
				c.init();
			}

            initComplete();
		}


		private void _changeState(B_EventController controller)
		{
			if(controller==null)
				return;

			if(_EVENT_CHANGE_STATE==null)
				return;

			// Dispatches the event id and its new state.
			_EVENT_CHANGE_STATE.dispatch(controller.model.id, controller.eventState);
		}


		private class EventStateObserver
		{
			private B_EventController _controller;

			public Signal<B_EventController> CHANGE = new Signal<B_EventController>();

			public EventStateObserver(B_EventController controller)
			{
				_controller = controller;

				_controller.STATE_CHANGED.add(_changeState);
			}

			private void _changeState()
			{
				CHANGE.dispatch(_controller);
			}
		}


		/// <summary>
		/// Only invite events are supported. Any other type throws, which stops setup in _onInited.
		/// </summary>
		private B_EventController _constructController(EventModel_Base eventModel, EventStateInfo_Base eventStateInfo)
		{
			switch(eventModel.type)
			{
			case EventTypes.INVITE:
				return new controller.B_EventControllerInvite(eventModel, eventStateInfo);
			default:
				throw new ArgumentException("Unknown type! type="+eventModel.type);
			}
		}


		private void _onAccessComplete()
		{
			// Re-read from the state the access command was given.
			isAccessed = _stateInfo.isAccess;

			if(isAccessed)
				ready();
		}
	}
}
