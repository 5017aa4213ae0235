/*
 * Pairs a trigger with a boolean result and can copy itself.
 */
using Brirerix.confs;

namespace Brirerix.gameObjs.modules
{
	public class _ViewerInfoItem
	{
		private TriggerInfo _trigger;
		
		private bool _result;

		public _ViewerInfoItem()
		{
		}

		public virtual TriggerInfo trigger
		{
			get { return _trigger; }
			set { _trigger = value; }
		}

		public virtual bool result
		{
			get { return _result; }
			set { _result = value; }
		}

		/// <summary>
		/// Shallow copy: the clone shares the same TriggerInfo instance and takes the result by
		/// value.
		/// </summary>
		public virtual _ViewerInfoItem clone()
		{
			var cloned = new _ViewerInfoItem();
			cloned._trigger = _trigger;
			cloned._result = _result;
			return cloned;
		}
	}
}
