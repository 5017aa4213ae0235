/*
 * Stat command set up with user info; Init returns a command.
 */
using Glib.utils.commands;
using Brirerix.statistic.core.data;

namespace Brirerix.statistic.core
{
	public interface ISendUserInfo : ICommand
	{
		ICommand Init(StatUserInfo info);
	}
}
