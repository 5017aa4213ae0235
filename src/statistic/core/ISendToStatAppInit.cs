/*
 * Stat command set up with a process-duration list; Init returns a command.
 */
using Glib.utils.commands;
using Brirerix.statistic.core.data;

namespace Brirerix.statistic.core 
{
	public interface ISendToStatAppInit : ICommand
	{
		ICommand Init( StatListProccessDuration info );
	}
}
