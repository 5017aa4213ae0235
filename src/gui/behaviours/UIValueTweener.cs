/*
 * Turns holding the left or right button into a repeating, accelerating decrease or increase of an
 * integer kept within a range, and reports each change through UpdateSgn. A press stops and
 * restarts the nested Updater, which applies one step at once, and subscribes OnEnterFrame to the
 * global frame timer. Each frame the Updater turns the real time that has passed into fixed ticks.
 * A release stops the Updater, unsubscribes and fires the matching Out signal. init must run
 * first, because enable and Update throw while no timer is set.
 */
using System;
using Brirerix.controller.behaviors;
using Brirerix.gui.comp;
using Brirerix.utils;
using org.osflash.signals;
using UnityEngine;

namespace Brirerix.gui.behaviours
{
	public class UIValueTweener : CustomBehavior
	{
		public Signal<int> UpdateSgn { get; } = new Signal<int>();
		public readonly Signal LeftButtonOut = new Signal();
		public readonly Signal RightButtonOut = new Signal();

		/// <summary>
		/// Counts ticks from a start time. The step is 1 for the first 11 ticks, 10 for ticks 12 to
		/// 21 and 100 from tick 22 on.
		/// </summary>
		private class Updater
		{
			public float          TimeStep = 0.12f;
			public int            Min;
			public int            Max;
			public int            Value;
			public int            Sign;

			private              float        _time;
			private              int          _sign;
			private              int          _step;
			private              int          _stepCounter;
			private              bool         _isActive;

			public void Start(float startTime)
			{
				_time = startTime;
				_step = 1;
				_stepCounter = 0;
				_isActive = true;
				Update();
			}

			public void Update(float time)
			{
				if (!_isActive) { return; }
				float passedTime = time - _time;
				if (passedTime < TimeStep) { return; }
				// Runs one tick per whole TimeStep that has passed, and Approximately lets an
				// exact multiple count despite float error. With TimeStep 0.12 and 0.30 s passed,
				// it runs two ticks and keeps 0.06 s.
				for (; passedTime > TimeStep || Mathf.Approximately(passedTime, TimeStep); passedTime -= TimeStep) {
					Update();
				}
				// Moving _time back by the leftover fraction carries it into the next frame, so
				// ticks do not drift.
				_time = time - passedTime;
			}

			private void Update()
			{
				Value = Mathf.Clamp(Value + _step * Sign, Min, Max);
				_stepCounter++;
				// The counter is checked after each step, so the 11th tick still adds 1 and the
				// 12th adds 10.
				if (_stepCounter > 20) { _step = 100; }
				else if (_stepCounter > 10) { _step = 10; }
			}

			public void Stop()
			{
				_isActive = false;
				_time = 0f;
				_step = 1;
				_stepCounter = 0;
			}
		}

		public UIValueTweener(GameButton left, GameButton right)
		{
			_left = left;
			_right = right;
		}

		private readonly     Updater       _updater = new Updater();
		private              IGlobalTimer  _globalTimer;
		private              GameButton    _left;
		private              GameButton    _right;
		public bool LeftButtonPressed { get; private set; }

		public bool RightButtonPressed { get; private set; }


		protected override void init()
		{
			base.init();
			_globalTimer = AppContext.Injector.GetInstance<IGlobalTimer>();
		}

		private void OnEnterFrame()
		{
			// A change is dispatched only when the value moves, so once the value is clamped at a
			// bound the frames go on but nothing is sent.
			int curr = _updater.Value;
			_updater.Update(Time.realtimeSinceStartup);
			if (curr != _updater.Value) {
				UpdateSgn.dispatch(_updater.Value);
			}
		}

		/// <summary>
		/// Sets the value and range without dispatching and without touching Sign.
		/// </summary>
		public void Update(int current, int min, int max)
		{
			if (_globalTimer == null) {
				throw new Exception("UIValueTweener not initialized");
			}
			_updater.Value = current;
			_updater.Max = max;
			_updater.Min = min;
		}

		protected override void destroy()
		{
			RemoveTimerListener();
			_globalTimer = null;
			base.destroy();
		}

		private void RemoveTimerListener()
		{
			if (_globalTimer != null) _globalTimer.onFrame.remove(OnEnterFrame);
		}

		protected override void enable()
		{
			if (_globalTimer == null) {
				throw new Exception("UIValueTweener not initialized");
			}
			base.enable();
			LeftButtonPressed = false;
			RightButtonPressed = false;
			_left.Down.add(_leftStart);
			_left.Up.add(_leftStop);
			_right.Down.add(_rightStart);
			_right.Up.add(_rightStop);

		}

		private void _rightStop(UnityEngine.EventSystems.PointerEventData obj)
		{
			RightButtonPressed = false;
			_updater.Stop();
			RemoveTimerListener();
			RightButtonOut.dispatch();
		}

		private void _rightStart(UnityEngine.EventSystems.PointerEventData obj)
		{
			RightButtonPressed = true;
			// At the maximum nothing starts, but the pressed flag stays true until release.
			if (_updater.Value >= _updater.Max) { return; }
			_updater.Stop();
			_updater.Sign = 1;
			int currentValue = _updater.Value;
			_updater.Start(Time.realtimeSinceStartup);
			_globalTimer.onFrame.add(OnEnterFrame);
			// Start already applied one step, so that first change is reported here.
			if (currentValue != _updater.Value) {
				UpdateSgn.dispatch(_updater.Value);
			}
		}

		private void _leftStop(UnityEngine.EventSystems.PointerEventData obj)
		{
			LeftButtonPressed = false;
			_updater.Stop();
			RemoveTimerListener();
			LeftButtonOut.dispatch();
		}

		private void _leftStart(UnityEngine.EventSystems.PointerEventData obj)
		{
			LeftButtonPressed = true;
			if (_updater.Value <= _updater.Min)	{ return; }
			_updater.Stop();
			_updater.Sign = -1;
			int currentValue = _updater.Value;
			_updater.Start(Time.realtimeSinceStartup);
			_globalTimer.onFrame.add(OnEnterFrame);
			if (currentValue != _updater.Value) {
				UpdateSgn.dispatch(_updater.Value);
			}
		}

		protected override void disable()
		{
			LeftButtonPressed = false;
			RightButtonPressed = false;
			_left.Down.remove(_leftStart);
			_left.Up.remove(_leftStop);
			_right.Down.remove(_rightStart);
			_right.Up.remove(_rightStop);
			_updater.Stop();
			RemoveTimerListener();
			base.disable();
		}
	}
}
