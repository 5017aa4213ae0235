/*
 * Exposes a move-mode-enabled flag held in a keyed BooleanComposite created with true. Callers set
 * values under their own key, and ResetMoveModeEnabled clears the composite.
 */
using Glib.utils;

namespace Brirerix.gameModes
{
	public class GameModeProxy
	{
		private readonly BooleanComposite _moveModeEnabled = new BooleanComposite(true);

		public bool MoveModeEnabled => _moveModeEnabled.Value;

		public void SetMoveModeEnabled(bool value, object key)
		{
			_moveModeEnabled.SetValue(key, value);
		}

		public void ResetMoveModeEnabled()
		{
			_moveModeEnabled.Clear();
		}
	}
}
