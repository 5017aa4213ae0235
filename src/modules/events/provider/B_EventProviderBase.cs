/*
 * Async data provider bound to one event controller through eventId. Data validation completes
 * once EventManager is Ready, waiting on its ReadySignal if needed. While listening, it
 * re-broadcasts the controller's STATE_CHANGED and dispatches an update. Changing eventId drops
 * the listener and marks data invalid; stopping and resetting also drop the listener.
 */
using org.osflash.signals;
using Glib.behavior;
using Mivotix.Di;

namespace Brirerix.modules.events.provider
{
	public class B_EventProviderBase : B_AsyncData
	{
		private Signal _STATE_CHANGED;

		private int _eventId = -1;
		public virtual int eventId
		{	
			get{ return _eventId; }
			set{
				if(_eventId==value)
					return;

				// The listener is removed before the id changes, because _event resolves by the
				// current id.
				_removeEventsListener();

				_eventId = value;

				_data_validated = false;
			}
		}

		[Inject]
		public EventManager events=null;

		protected virtual controller.B_EventController _event
		{
			// Null until the manager is Ready, or when no controller has this id.
			get{	return events.ModuleState==ModuleStates.Ready ? events.getController(_eventId) : null;	}
		}



		public virtual Signal STATE_CHANGED
		{
			get{
				if(_STATE_CHANGED==null)
					_STATE_CHANGED = new Signal();

				return _STATE_CHANGED;
			}
		}

		public virtual int lifetime
		{	
			// 0 when there is no controller.
			get{ return _event!=null ? _event.lifetime : 0; }
		}

		public B_EventProviderBase ()
		{
		}


		protected override void _stop()
		{
			_removeEventsListener();

			base._stop ();
		}

		protected override void _resetData()
		{
			_removeEventsListener();

			base._resetData();
		}

		
		private void _removeEventsListener()
		{
			if(_event!=null)
				_stopListenEvent();
		}


		protected virtual void _stopListenEvent()
		{
			_event.STATE_CHANGED.remove(_stateChanged);
		}

		protected virtual void _startListenEvent()
		{
			_event.STATE_CHANGED.add(_stateChanged);
		}

		protected override void _valideStartAsync ()
		{
			base._valideStartAsync ();
			
			if(_event!=null)
				_startListenEvent();
		}

		private void _stateChanged()
		{
			if(_STATE_CHANGED!=null)
				_STATE_CHANGED.dispatch();

			_dispatchUpdate();
		}

		protected override void _validateDataAsync ()
		{
			base._validateDataAsync ();

			// addOnce, so completion happens once. _resetValidateDataAsync removes this pending
			// listener.
			if(this.events.ModuleState==ModuleStates.Ready)
				_validateComplete();
			else
				this.events.ReadySignal.addOnce(_validateComplete);
		}

		private void _validateComplete()
		{
			_validateDataAsyncComplete();
			_dispatchUpdate();
		}

		protected override void _resetValidateDataAsync ()
		{
			this.events.ReadySignal.remove(_validateComplete);

			base._resetValidateDataAsync ();
		}
	}
}
