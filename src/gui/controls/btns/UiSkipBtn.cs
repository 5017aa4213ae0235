/*
 * Skip button that refreshes itself on each global timer tick while enabled. enable subscribes
 * onTick, disable unsubscribes it, and every tick calls the base updateSkip.
 */
using Brirerix.utils;
using Di = Mivotix.Di;

namespace Brirerix.gui.controls.btns
{
    public class UiSkipBtn: UiSkipBtnBase
    {
        [Di.Inject]
        public IGlobalTimer globalTimer;

        protected override void enable()
        {
            base.enable();

            globalTimer.onTick.add(onTick);
        }
        
        protected override void disable()
        {
            globalTimer.onTick.remove(onTick);

            base.disable();
        }

        private void onTick()
        {
            updateSkip();
        }
    }
}
