/*
 * Stat command for a stopped init; its Init returns nothing.
 */
using Glib.utils.commands;
using Brirerix.statistic.core.data;

namespace Brirerix.statistic.core
{
	public interface ISendToStatInitStopped : ICommand
	{
		void Init(StatAppInitStopped info);
	}
}
