using System;
using Brirerix.gui.controls;

namespace Brirerix.gui.core.animations
{
	/// <summary>
	/// One animation to play: the trigger to fire on the target, the state whose exit completes
	/// it, and the callback. Each task gets its own Uid, by which it can be reset.
	/// </summary>
	public class UIAnimTask
	{
		private static int _lastUid;

		public readonly string Uid = (++_lastUid).ToString();
		public IUIMediator Target;
		public string AnimName;
		public string TriggerName;
		public Action CompleteClb;
	}
}
