/*
 * Creates a user level control, fills its dependencies through the injector before calling Init,
 * and completes in the same call. The command keeps no reference to the control.
 */
using Glib.commands;
using Brirerix.controller.level;
using Mivotix.Di;

namespace Brirerix.initApp
{
    public class InitLevelUpControl : ProgressCommand
    {
        [Inject]
        public IInjector injector;

        public InitLevelUpControl()
        {
        }

        public override void execute()
        {
            base.execute();
            var levelControl = new UserLevelControl();
            injector.InjectInto(levelControl);
            levelControl.Init();
            _execute_complete();
        }
    }
}
