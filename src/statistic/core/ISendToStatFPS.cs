/*
 * Command contract for sending FPS info, where Init takes the data and returns a command.
 */
using Glib.utils.commands;
using Brirerix.statistic.core.data;

namespace Brirerix.statistic.core
{
    public interface ISendToStatFPS : ICommand
    {
        ICommand Init(StatFPSInfo info);
    }
}
