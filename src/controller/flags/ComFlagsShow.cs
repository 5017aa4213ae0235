/*
 * Shows flags under the stored key through FlagsProxy. ChangeVisible is dispatched only when the
 * proxy's overall Visible value actually flips, so a show that leaves flags hidden raises no
 * signal. Init must set the key before execute runs.
 */
using Glib.utils.commands;
using Mivotix.Di;

namespace Brirerix.controller.flags
{
    public class ComFlagsShow : ICommand
    {
        [Inject]
        public Brirerix.model.proxy.FlagsProxy FlagsProxy;

        [Inject]
        public FlagsSignals FlagsSignals;

        private int _key;

        public void execute()
        {
            var prev = FlagsProxy.Visible;
            FlagsProxy.Show(_key);
            if (prev != FlagsProxy.Visible)
            {
                FlagsSignals.ChangeVisible.dispatch();
            }
        }

        public ComFlagsShow Init(int key)
        {
            _key = key;
            return this;
        }
    }
}
