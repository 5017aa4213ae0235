// Stands in for UnityEngine.UI.Slider: a value kept within minValue..maxValue; a change of it raises onValueChanged.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Slider : Selectable
	{
		[Serializable]
		public class SliderEvent : UnityEvent<float> { }

		public SliderEvent onValueChanged = new SliderEvent();
		float _minValue, _maxValue = 1f, _value;

		public float minValue { get { return _minValue; } set { _minValue = value; Set(_value); } }
		public float maxValue { get { return _maxValue; } set { _maxValue = value; Set(_value); } }
		public float value { get { return _value; } set { Set(value); } }

		void Set(float input)
		{
			float v = Mathf.Clamp(input, _minValue, _maxValue);
			if (_value == v) return;
			_value = v;
			onValueChanged.Invoke(v);
		}
	}
}
