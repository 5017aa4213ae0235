using org.osflash.signals;
using UnityEngine;

namespace Brirerix.utils {
	/// <summary>
	/// Driven by App.Update: onFrame fires every frame, onTick once per whole second of real time.
	/// </summary>
	public class GlobalTimer : IGlobalTimer
	{
		private readonly Signal _onTick = new Signal();
		private readonly Signal _onFrame = new Signal();
		private float _nextTick = -1f;

		public Signal onTick { get { return _onTick; } }
		public Signal onFrame { get { return _onFrame; } }

		public void Update()
		{
			float now = Time.realtimeSinceStartup;
			if (_nextTick < 0f) _nextTick = now + 1f;
			_onFrame.dispatch();
			if (now < _nextTick) return;
			// One tick per update even after a long pause, the next one a second later.
			_nextTick = now + 1f;
			_onTick.dispatch();
		}
	}
}
