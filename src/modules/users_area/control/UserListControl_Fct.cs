/*
 * Builds a list control for a list key, injects its dependencies and only then calls init, which
 * uses them; unknown keys throw.
 */
using System;

using Mivotix.Di;

namespace Brirerix.modules.users_area.control
{
	public class UserListControl_Fct
	{
		[Inject] public IInjector injector;

		public UserListControl_Fct ()
		{
		}

		public virtual UserListControl_Base getControl (string key)
		{
			UserListControl_Base control = null;

			// Cases match UserListTypes.FRIENDS and HELP.
			switch (key) {
			case "friends":
				control = new UserListControl_Friends ();
				break;
			case "help":
				control = new UserListControl_Help ();
				break;
			default:
				break;
			}

			if (control == null) {
				throw new ArgumentException ("Unknown key! key=" + key);
			}

			injector.InjectInto (control);
			control.init (key);
			return control;
		}
	}
}
