/*
 * Skip command initialized with an object model.
 */
using Glib.utils.commands;

namespace Brirerix.objects.cmds
{
	public interface ICmdObjectSkipBase : ICommand
	{
		ICommand Init(BrirerixObjectModel objectModel);
	}
}
