using System.Diagnostics;
using Brirerix.app;
using Mivotix.Di;

namespace Brirerix.utils.appTime
{
	/// <summary>
	/// Real time in seconds since Start, split at the app's init completion, with the time spent
	/// paused counted apart for the init phase and for the time after it.
	/// </summary>
	public class AppTimeService
	{
		[Inject] public Brirerix.app.AppSignals AppSignals;

		private readonly Stopwatch _clock = new Stopwatch();
		private float _initComplete = -1f;
		private float _pauseStart = -1f;
		private float _inactiveInit;
		private float _inactiveAfterInit;

		public void Start()
		{
			if (_clock.IsRunning) return;
			_clock.Start();
			AppSignals.PauseChanged.add(onPauseChanged);
			AppSignals.INIT_APP_COMPLETE.addOnce(onInitComplete);
		}

		public float GetTotalTime()
		{
			return (float)_clock.Elapsed.TotalSeconds;
		}

		/// <summary>
		/// Until init completes, the time since Start.
		/// </summary>
		public float GetInitDuration()
		{
			return _initComplete < 0f ? GetTotalTime() : _initComplete;
		}

		public float GetDurationFromInitComplete()
		{
			return _initComplete < 0f ? 0f : GetTotalTime() - _initComplete;
		}

		public float GetInactiveTimeInitialize()
		{
			return _inactiveInit + (_initComplete < 0f ? currentPause() : 0f);
		}

		public float GetInactiveTimeFromInitComplete()
		{
			return _initComplete < 0f ? 0f : _inactiveAfterInit + currentPause();
		}

		private float currentPause()
		{
			return _pauseStart < 0f ? 0f : GetTotalTime() - _pauseStart;
		}

		private void onPauseChanged()
		{
			bool paused = AppData.Application != null && AppData.Application.IsPaused;
			if (paused)
			{
				if (_pauseStart < 0f) _pauseStart = GetTotalTime();
				return;
			}
			closePause();
			_pauseStart = -1f;
		}

		private void closePause()
		{
			if (_pauseStart < 0f) return;
			if (_initComplete < 0f) _inactiveInit += currentPause();
			else _inactiveAfterInit += currentPause();
		}

		private void onInitComplete()
		{
			// A pause that spans the moment of completion is split between both phases.
			closePause();
			_initComplete = GetTotalTime();
			if (_pauseStart >= 0f) _pauseStart = _initComplete;
		}
	}
}
