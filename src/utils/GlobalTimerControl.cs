using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.utils {
	/// <summary>
	/// Counts down the added TimeProps on each global tick and completes the ones that run out; a
	/// prop added with no time left completes on the next tick.
	/// </summary>
	public class GlobalTimerControl
	{
		[Inject]
		public IGlobalTimer timer;

		private readonly List<TimeProps> _props = new List<TimeProps>();

		public void Add(TimeProps props)
		{
			if (props == null || _props.Contains(props)) return;
			_props.Add(props);
			if (_props.Count == 1) timer.onTick.add(onTick);
		}

		public void Remove(TimeProps props)
		{
			if (!_props.Remove(props)) return;
			if (_props.Count == 0) timer.onTick.remove(onTick);
		}

		private void onTick()
		{
			List<TimeProps> done = null;
			foreach (TimeProps props in _props)
			{
				props.LeftSeconds--;
				if (props.LeftSeconds <= 0) (done ?? (done = new List<TimeProps>())).Add(props);
			}
			if (done == null) return;
			foreach (TimeProps props in done)
			{
				Remove(props);
				props.Complete();
			}
		}
	}
}
