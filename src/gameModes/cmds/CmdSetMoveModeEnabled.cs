/*
 * Sets the move-mode flag in GameModeProxy for a key; when disabling actually turns move mode off
 * and the current game mode is Move, the manager is sent back to its default mode. Enabling never
 * changes the current mode.
 */
using Glib.utils.commands;
using Mivotix.Di;

namespace Brirerix.gameModes.cmds
{
	public class CmdSetMoveModeEnabled : ICommand
	{

		[Inject] public GameModeProxy GameModeProxy;
		[Inject] public IGameModeManager GameModeManager;

		private bool _moveModeEnabled;
		private object _key;

		public CmdSetMoveModeEnabled()
		{
			
		}

		public ICommand Init(bool moveModeEnabled, object key)
		{
			_moveModeEnabled = moveModeEnabled;
			_key = key;
			return this;
		}

		public void execute()
		{
			var oldEnabled = GameModeProxy.MoveModeEnabled;
			GameModeProxy.SetMoveModeEnabled(_moveModeEnabled, _key);
			if (!_moveModeEnabled)
			{
				if (oldEnabled != GameModeProxy.MoveModeEnabled && GameModeManager.CurrentId == GameModeId.Move)
				{
					GameModeManager.ToDefault();
				}
			}
		}
	}
}
