/*
 * A sequential command group that returns each child to ProcessStore on reset, then empties its
 * command list after the base reset.
 */
using Brirerix.Glib.utils.commands;
using Mivotix.Di;

namespace Brirerix.controller.utils
{
    public class AsyncComSeqAdv<T> : AsyncComSeq<T> where T:ICom
    {
        [Inject] public ProcessStore ProcessStore;

        protected override void reset()
        {
            foreach (T com in _commands)
            {
                ProcessStore.ReturnProcess(com);
            }
            base.reset();
            _commands.Clear();
        }
    }
}
