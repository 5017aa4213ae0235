/*
 * Command contract for sending ping info, where Init takes the data and returns a command.
 */
using Glib.utils.commands;
using Brirerix.statistic.core.data;

namespace Brirerix.statistic.core
{
    public interface ISendToStatPing : ICommand
    {
        ICommand Init(StatPingInfo info);
    }
}
