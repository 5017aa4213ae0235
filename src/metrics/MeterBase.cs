/*
 * Base for meters that measure only while conditions allow. Subclasses report whether measuring is
 * possible and supply start, stop and cleanup. updateState switches between sleeping and working
 * whenever pause, app-init completion or a subclass event may have changed those conditions.
 * Activate wires the signals. App destroy stops counting, lets the subclass release resources and
 * unhooks the listeners that Activate added.
 */
using System;
using Brirerix.app;
using Mivotix.Di;

namespace Brirerix.metrics
{
	public abstract class MeterBase
	{
		private enum States
		{
			Sleep,
			Work,
			Destroyed
		}

		[Inject]
		public AppSignals AppSignals;

		[Inject]
		public AppProxy AppProxy;
		[Inject]
		public Brirerix.app.AppSignals SignalMng;

		private States _state;

		protected abstract bool isAvaible();

		protected abstract void stopCount();

		protected abstract void startCount();

		protected abstract void destroy();

		#region public api

		public void Activate()
		{
			// init runs before anything else, so a subclass can set up whatever isAvaible reads
			// before the first updateState call.
			init();

			AppSignals.PauseChanged.add(onActiveChanged);
			AppData.Application.AppDestroyStart.addOnce(onDestroyed);

			SignalMng.INIT_APP_COMPLETE.addOnce(initAppComplete);

			updateState();
		}

		protected virtual void init()
		{
		}

		private void initAppComplete()
		{
			updateState();
		}

		#endregion

		#region controll state

		protected void updateState()
		{
			// Working needs three things: subclass availability, an active app and finished app
			// init. _state starts as Sleep, so a first result of Sleep calls nothing; only actual
			// transitions call startCount or stopCount.
			States state = isAvaible() && AppProxy.IsActive && AppProxy.InitAppComplete ? States.Work : States.Sleep;

			if (!object.Equals (state, _state)) {
				_state = state;

				switch (_state) {
					case States.Work:
						startCount ();
						break;
					case States.Sleep:
						stopCount ();
						break;
				}
			}
		}

		private void onActiveChanged()
		{
			updateState();
		}

		private void onDestroyed()
		{
			// This runs even when the meter is already sleeping, so stopCount must tolerate being
			// called without a prior startCount.
			stopCount();
			destroy();

			_state = States.Destroyed;

			SignalMng.INIT_APP_COMPLETE.remove(initAppComplete);

			AppSignals.PauseChanged.remove (onActiveChanged);
			AppData.Application.AppDestroyStart.remove (onDestroyed);
		}

		#endregion
	}
}
