/*
 * Counts down a lifetime in server-time units from a start timestamp. activate subscribes to the
 * injected global timer; each tick may dispatch TICK, then checks the remaining time and, at zero
 * or below, unsubscribes and dispatches TIME_IS_OUT. The injected timer and server time must be
 * set before any time property or method is used.
 */
using Brirerix.utils;
using org.osflash.signals;
using Brirerix.net;
using Mivotix.Di;

namespace Brirerix.confs.utils
{
	public class TimeControl
	{
		[Inject]
		public IGlobalTimer timer;
		[Inject]
		public IServerTime serverTime;
		
		public Signal TIME_IS_OUT = new Signal();
		public Signal TICK = new Signal();
		public bool dispatchTick { get; set; } = true;

		public TimeControl(int lifeTime=0, int startTimestamp=0)
		{
			this.lifeTime = lifeTime;
			this.startTimestamp = startTimestamp;
        }


		public int leftTime
		{
            get
            {
				// With lifeTime 60, start 100 and current time 130, this gives 30.
				return lifeTime - (serverTime.CurrentTime - startTimestamp);
            }
            set
			{
				// Solves the getter for startTimestamp, so reading leftTime right after returns
				// the assigned value.
				startTimestamp = serverTime.CurrentTime - lifeTime + value;
			}
        }

		public int startTimestamp { get; set; }

		public int lifeTime { get; set; }

		public bool isActivated { get; set; }

		public void activate()
		{
			isActivated = true;
			timer.onTick.add(onTick);
			_check();
		}

		public void reset(bool stop = true)
		{
			startTimestamp = serverTime.CurrentTime;
			if (stop)
			{
				deactivate();
            }
		}

		private void onTick()
		{
			if (dispatchTick)
			{
				TICK.dispatch();
            }
			_check();
		}

		private void _check()
		{
			if (leftTime <= 0)
			{
				// Unsubscribing before the dispatch keeps a TIME_IS_OUT handler that calls
				// activate subscribed.
				deactivate();
				TIME_IS_OUT.dispatch();
			}
		}

		public void deactivate()
		{
			isActivated = false;
			timer.onTick.remove(onTick);
        }

		public void destroy()
		{
			isActivated = false;
			deactivate();
			TICK.removeAll();
			TIME_IS_OUT.removeAll();
		}

		public void skip()
		{
			if (isActivated)
			{
				// Makes leftTime exactly zero, so the check fires TIME_IS_OUT at once.
				startTimestamp = serverTime.CurrentTime - lifeTime;
				_check();
            }
        }
	}
}
