/*
 * Creates a FriendsLabelControl for the given gid, registers it with PlayerInfoMng, initialises
 * and activates it, and completes when the control's activateSgn fires.
 */
using Glib.commands;
using Brirerix.modules.playerInfo;
using Brirerix.modules.playerInfo.handlers;
using Mivotix.Di;

namespace Brirerix.initApp
{
	public class ComFriendLabels : ProgressCommand
	{
		[Inject]
		public PlayerInfoMng playerInfoMng;

		private int _gid;
		private FriendsLabelControl _label;

		public ComFriendLabels(int gid)
		{
			_gid = gid;
		}

		public override void execute()
		{
			base.execute();

			_label = new FriendsLabelControl();
			playerInfoMng.addFriendLabels(_gid, _label);
			_label.init(_gid);
			_label.activateSgn.addOnce(_activateComplete);
			_label.activate();
		}

		private void _activateComplete()
		{
			_execute_complete();
		}

		/// <summary>
		/// Detaches the listener, so a late activateSgn cannot complete a command that has already
		/// been reset.
		/// </summary>
		public override void reset()
		{
			if (_label != null)
			{
				_label.activateSgn.remove(_activateComplete);
				_label = null;
			}

			base.reset();
		}
	}
}
