/*
 * A command that exposes progress as Current and Total, a settable ProgressPhase, and two progress
 * events, one also passing the command.
 */
using Glib.utils.commands;

namespace Glib.commands
{
    public interface IProgressCommand : ICommand
    {
        int Current { get; }
        int Total { get; }
        ProgressPhaseKey ProgressPhase { get; set; }
        global::utils.Evt<int, int> ON_PROGRESS { get; }
        global::utils.Evt<int, int, IProgressCommand> ON_PROGRESS_COMMAND { get; }
    }
}
