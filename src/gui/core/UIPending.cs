using System.Collections.Generic;
using Glib.utils;
using org.osflash.signals;

namespace Brirerix.gui.core
{
	/// <summary>
	/// While any key holds pending on, windows carrying one of the pendable tags wait in a list
	/// instead of opening; ChangePendingState tells when the combined state flips.
	/// </summary>
	public class UIPending
	{
		public Signal ChangePendingState = new Signal();

		private readonly BooleanComposite _enabled = new BooleanComposite(false);
		private readonly List<string> _tags = new List<string>();
		private List<UIRootData> _pending;

		public bool Enabled => _enabled.Value;

		public void SetEnable(object key, bool value)
		{
			if (_enabled.SetValue(key, value))
			{
				ChangePendingState.dispatch();
			}
		}

		public void AddTag(string tag)
		{
			if (!_tags.Contains(tag))
			{
				_tags.Add(tag);
			}
		}

		public bool CannotOpen(UIRootData data)
		{
			return Enabled && data.HasAnyTag(_tags);
		}

		public void AddData(UIRootData data)
		{
			if (_pending == null)
			{
				_pending = new List<UIRootData>();
			}
			if (!_pending.Contains(data))
			{
				_pending.Add(data);
			}
		}

		public void RemoveData(UIRootData data)
		{
			if (_pending != null)
			{
				_pending.Remove(data);
			}
		}

		/// <summary>
		/// Null until the first window is put on hold.
		/// </summary>
		public List<UIRootData> GetPendingList()
		{
			return _pending;
		}
	}
}
