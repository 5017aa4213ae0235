/*
 * Periodic ping loop. After Start it waits five seconds of game time, checked once per frame, then
 * sends one socket ping. It times the reply with real time in milliseconds, dispatches the result
 * on Sgn and starts waiting again. Stop halts the loop until the next Start, and Destroy drops all
 * listeners.
 */
using Glib.socket;
using Brirerix.utils;
using UnityEngine;

namespace Brirerix.metrics.net
{
	class PingController
	{
		private const int WaitTime = 5;

		public SocketController Socket;
		public IGlobalTimer Timer;

		bool _waitPing = false;
		float _sendTimestamp;
		float _waitTimestamp;

		/// <summary>
		/// Starts as true so that the first Start call actually begins the loop.
		/// </summary>
		bool _isStopped = true;

		public org.osflash.signals.Signal<int> Sgn = new org.osflash.signals.Signal<int> ();

		public PingController ()
		{}

		public void Start()
		{
			// A repeated Start while running returns early, so no duplicate frame listener is
			// added.
			if (!_isStopped) {
				return;
			}

			_isStopped = false;
			wait ();
		}

		void wait()
		{
			// Time.time is scaled game time, so the five-second gap stretches or shrinks with
			// Time.timeScale.
			_waitTimestamp = Time.time;
			Timer.onFrame.add (onFrame);
		}

		void onFrame()
		{
			if (Time.time - _waitTimestamp >= WaitTime) {
				Timer.onFrame.remove (onFrame);
				ping ();
			}
		}

		public void Stop()
		{
			if (_isStopped) {
				return;
			}

			_isStopped = true;
			_waitPing = false;
			Timer.onFrame.remove (onFrame);
			// Unsubscribing here means a reply arriving after Stop is not handled.
			Socket.PingSgn.remove (requestComplete);
		}

		public void Destroy()
		{
			Sgn.removeAll ();
			Timer.onFrame.remove (onFrame);
			Socket.PingSgn.remove (requestComplete);
		}

		#region private

		void ping()
		{
			if (_isStopped) {
				return;
			}

			// At most one ping is outstanding at a time.
			if (_waitPing) {
				return;
			}

			_waitPing = true;

			// Real time is used for the measurement, so it is unaffected by time scaling.
			_sendTimestamp = Time.realtimeSinceStartup;

			Socket.PingSgn.addOnce (requestComplete);
			Socket.Ping ();
		}

		void requestComplete(int serverTimes)
		{
			_waitPing = false;

			if (_isStopped) {
				return;
			}

			float realRaceiveTimestamp = Time.realtimeSinceStartup;
			int timeMS = checkTime (_sendTimestamp, realRaceiveTimestamp);

			// The next wait starts whether or not this sample gets dispatched.
			wait ();

			// A sample taken during a frame lasting half a second or more is dropped.
			if (Time.unscaledDeltaTime < 0.5f) {				
				Sgn.dispatch (timeMS);
			}
		}

		int checkTime( float sendTimestamp, float receiveTimestamp )
		{ 
			// Example: sent at 10.000 s and received at 10.0859 s gives 85.9, which the cast
			// truncates to 85.
			float delta = (receiveTimestamp - sendTimestamp) * 1000f;

			return (int) delta;  
		}

		#endregion
	}
}
