/*
 * Frame-rate meter. While working, it sums unscaled frame times over ten-frame windows and stores
 * each window's scaled rate in a 200-entry ring buffer that overwrites the oldest entry. Fps
 * averages the filled entries through Mat.Avg.
 */
using System;
using UnityEngine;
using System.Linq;
using Brirerix.app;
using Brirerix.utils;
using Mivotix.Di;

namespace Brirerix.metrics.fps
{
	public class FpsMeter : MeterBase
	{
		int[] _value = new int[200];

		int _index = 0;

		int leftFrames = 0;
		float _deltaTime = 0;
		const int FRAMES = 10;

		[Inject]
		public IGlobalTimer GlobalTimer;

		protected override bool isAvaible()
		{
			return true;
		}

		protected override void stopCount()
		{
			GlobalTimer.onFrame.remove (onFrame);
		}

		protected override void startCount()
		{
			leftFrames = FRAMES;
			_deltaTime = 0;

			GlobalTimer.onFrame.add (onFrame);
		}

		private void onFrame()
		{
			_deltaTime += Time.unscaledDeltaTime;

			leftFrames--;

			if (leftFrames <= 0) {

				// 10000 equals FRAMES times 1000, so this is the window's frame rate times 1000.
				// For example, 10 frames in 0.2 s gives 50000.
				int fps = (int)(10000f / _deltaTime);

				// Stored values are kept at 1 or more, so every finished window passes the x > 0
				// filter. Slots not yet filled stay 0 and are skipped.
				_value [_index] = fps > 0 ? fps : 1;

				_index++;
				if (_index>=_value.Length) {
					_index = 0;
				}

				leftFrames = FRAMES;
				_deltaTime = 0;
			}
		}

		protected override void destroy()
		{
		}

		public int Fps
		{
			get {
				int frameMs = Mat.Avg(_value.Where(x=>x>0).ToArray(), 2);

				// -1 signals that no usable average exists.
				if (frameMs <= 0) {
					return -1;
				}
				else {
					// Undoes the ×1000 scaling and rounds up. For example, an average of 49500
					// gives 50.
					return (int)Math.Ceiling(frameMs / 1000f);
				}
			}
		}
	}
}
