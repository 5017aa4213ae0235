// Stand-in for DOTween's TweenerCore: drives a value through its getter and setter from its start to its end value.
using System;

namespace DG.Tweening.Core
{
	public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
	{
		readonly DOGetter<T1> _getter;
		readonly DOSetter<T1> _setter;
		readonly T2 _endValue;
		readonly Func<T1, T2, float, TPlugOptions, T1> _lerp;
		internal TPlugOptions plugOptions;
		T1 _startValue;

		internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration, Func<T1, T2, float, TPlugOptions, T1> lerp)
		{
			_getter = getter;
			_setter = setter;
			_endValue = endValue;
			_lerp = lerp;
			this.duration = duration;
			DOTween.Add(this);
		}

		internal override void Startup() => _startValue = _getter();
		internal override void Apply(float t) => _setter(_lerp(_startValue, _endValue, t, plugOptions));
	}
}
