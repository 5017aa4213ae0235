using System;
using org.osflash.signals;
using Brirerix.confs;

namespace Brirerix.catalystEvent
{
	/// <summary>
	/// Listens to the events of one trigger and calls its listeners when an event comes while the
	/// trigger's conditions hold.
	/// </summary>
	public class TriggerHandler
	{
		private TriggerInfo _info;
		private GameEventsMng _mng;
		private Signal _signal = new Signal();
		private bool _listening;

		public void init(TriggerInfo info, GameEventsMng mng)
		{
			_info = info;
			_mng = mng;
		}

		public void add(Action callback)
		{
			_signal.add(callback);
		}

		public void listen()
		{
			if (_listening || _mng == null) return;
			_listening = true;
			_mng.addEventClb(_info.events, _onEvent);
		}

		public void stopListen()
		{
			if (!_listening) return;
			_listening = false;
			_mng.removeEventClb(_info.events, _onEvent);
		}

		public void destroy()
		{
			stopListen();
			_signal.removeAll();
			_mng = null;
		}

		private void _onEvent()
		{
			if (_listening && _info.isAccept) _signal.dispatch();
		}
	}
}
