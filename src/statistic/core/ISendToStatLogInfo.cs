/*
 * Stat command set up with log info; Init returns a command.
 */
using Glib.utils.commands;
using Brirerix.statistic.core.data;

namespace Brirerix.statistic.core
{
	public interface ISendToStatLogInfo : ICommand
	{
		ICommand Init(StatLogInfo info);
	}
}
