/*
 * A parallel command group that, on reset, returns each child command to ProcessStore before the
 * base reset runs.
 */
using Brirerix.Glib.utils.commands;
using Mivotix.Di;

namespace Brirerix.controller.utils
{
    public class AsyncComParallelAdv<T> : AsyncComParallel<T> where T:ICom
    {
        [Inject] public ProcessStore ProcessStore;
        
        protected override void reset()
        {
            foreach (T com in _commands)
            {
                ProcessStore.ReturnProcess(com);
            }
            base.reset();
        }
    }
}
