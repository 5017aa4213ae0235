/*
 * Two command contracts whose Init takes an object model, plus a location for view creation, and
 * returns a command.
 */
using Brirerix.locations;

using Glib.utils.commands;

namespace Brirerix.objects.cmds
{
	public interface ICmdCreateObjectView : ICommand
	{
		ICommand Init( BrirerixObjectModel objectModel, ILocation location );
	}

	public interface ICmdInitObjectBase : ICommand
	{
		ICommand Init( BrirerixObjectModel objectModel );
	}

}
