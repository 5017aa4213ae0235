/*
 * Hides flags under the stored key through FlagsProxy. ChangeVisible is dispatched only when the
 * proxy's overall Visible value actually flips, so repeated or overlapping hides raise no extra
 * signal. Init must set the key before execute runs.
 */
using Glib.utils.commands;
using Mivotix.Di;

namespace Brirerix.controller.flags
{
    public class ComFlagsHide : ICommand
    {
        [Inject]
        public Brirerix.model.proxy.FlagsProxy FlagsProxy;

        [Inject]
        public FlagsSignals FlagsSignals;

        private int _key;

        public void execute()
        {
            var prev = FlagsProxy.Visible;
            FlagsProxy.Hide(_key);
            if (prev != FlagsProxy.Visible)
            {
                FlagsSignals.ChangeVisible.dispatch();
            }
        }

        public ComFlagsHide Init(int key)
        {
            _key = key;
            return this;
        }
    }
}
