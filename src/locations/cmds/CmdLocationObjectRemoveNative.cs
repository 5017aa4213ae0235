/*
 * Keeps a target location, the object to remove and the names of a removal animation and an
 * optional sound; execute starts the transition through _startTransition.
 */
using Glib.utils.commands;
using Brirerix.objects;

namespace Brirerix.locations.cmds
{
	public class CmdLocationObjectRemoveNative : CmdLocationBase, ICommand
	{
		public BrirerixObjectModel gameObject;
		public string removeAnim;
		public string removeSound;

		public CmdLocationObjectRemoveNative()
		{
		}

		/// <summary>
		/// removeSound defaults to null when left out.
		/// </summary>
		public void init(ILocation location, BrirerixObjectModel gameObject, string removeAnim, string removeSound = null)
		{
			this.Location = location;
			this.gameObject = gameObject;
			this.removeAnim = removeAnim;
			this.removeSound = removeSound;
		}

		public void execute()
		{
			_startTransition();
		}

		private void _startTransition()
		{
		}

		private void _onLoadError()
		{
		}

		private void _onLoaded()
		{
		}
	}
}
