/*
 * Estimates a smoothed velocity from a stream of timestamped positions. Update turns each position
 * change into an instantaneous velocity and pushes the previous one into a four-slot history.
 * Velocity returns a weighted average of the current value and that history, and Reset starts the
 * sequence over.
 */
using UnityEngine;

namespace Brirerix.utils
{
	public class VelocityTracker
	{
		private class VelocityArray
		{
			private readonly Vector3[] _a;
			private readonly int _max;
			private int _length;

			public VelocityArray(int ln)
			{
				_max = ln;
				_a = new Vector3[ln];
			}

			public void Add(Vector3 v)
			{
				if (_length < _max)
				{
					_a[_length] = v;
					++_length;
					return;
				}

				if (_length == 1)
				{
					_a[0] = v;
					return;
				}

				// Once full, entries shift left, so index 0 holds the oldest value and the newest
				// goes last.
				for (int i = 1; i < _length; ++i)
				{
					_a[i - 1] = _a[i];
				}
				_a[_length - 1] = v;
			}

			public Vector3 this[int index]
			{
				get
				{
					if (index < 0 || index >= _length)
						throw new System.Exception("index " + index + " out of range. ln=" + _length);
					return _a[index];
				}
				set
				{
					if (index < 0 || index >= _length)
						throw new System.Exception("index " + index + " out of range. ln=" + _length);
					_a[index] = value;
				}
			}

			public int Length => _length;
			public void Clear()
			{
				_length = 0;
			}
		}

		private static readonly float[] VelocityWeights = new float[] { 1, 1.33f, 1.66f, 2};
		private const float CurrentVelocityWeight = 2.33f;

		private float _prevTime = 0;
		private Vector3 _velocity = Vector3.zero;
		private Vector3 _prevPoint = Vector3.zero;
		private bool _isIinitizlized = false;

		private readonly VelocityArray _prevVelocity = new VelocityArray(4);

		public void Update(Vector3 p, float time)
		{
			if (!_isIinitizlized)
			{
				_isIinitizlized = true;
				_prevPoint = p;
				_prevTime = time;
				return;
			}
			
			float dt = time - _prevTime;
			// Samples with no time advance are dropped, which avoids dividing by zero.
			if (dt > 0)
			{
				// The first measured step pushes the initial zero velocity into the history.
				_prevVelocity.Add(_velocity);
				_velocity = (p - _prevPoint) / dt;
				_prevPoint = p;
				_prevTime = time;
			}
		}

		private Vector3 CalculateVelocityVector()
		{
			Vector3 v = _velocity * CurrentVelocityWeight;
			int ln = _prevVelocity.Length;
			float dt = CurrentVelocityWeight;
			for (int i = 0; i < ln; ++i)
			{
				float w = VelocityWeights[i];
				v += _prevVelocity[i] * w;
				dt += w;
			}

			// With a full history the divisor is 2.33+1+1.33+1.66+2 = 8.32, and the newest stored
			// entry weighs 2. With one stored entry the divisor is 2.33+1 = 3.33.
			return v / dt;
		}

		public void Reset()
		{
			_velocity = Vector3.zero;
			_prevPoint = Vector3.zero;
			_isIinitizlized = false;
			_prevTime = 0;
			_prevVelocity.Clear();
		}

		public Vector3 Velocity => CalculateVelocityVector();
	}
}
