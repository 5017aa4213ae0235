using System;

namespace Brirerix.utils {
	/// <summary>
	/// A countdown for GlobalTimerControl: Callback runs once LeftSeconds reaches 0.
	/// </summary>
	public class TimeProps
	{
		public Action Callback;
		public double LeftSeconds;

		public virtual void Complete()
		{
			Callback?.Invoke();
		}
	}

	public class TimeProps<T1, T2> : TimeProps
	{
		public new Action<T1, T2> Callback;
		public T1 V1;
		public T2 V2;

		public override void Complete()
		{
			Callback?.Invoke(V1, V2);
		}
	}
}
