/*
 * Entry points that build the show and hide commands through the injector and run them at once
 * with the given key, and that activate the FlagsService instance the injector supplies.
 */
using Mivotix.Di;

namespace Brirerix.controller.flags
{
    public class FlagsCmds
    {
        [Inject]
        public IInjector Injector;

        public void Show(int key)
        {
            Injector.GetInstance<ComFlagsShow>().Init(key).execute();
        }

        public void Hide(int key)
        {
            Injector.GetInstance<ComFlagsHide>().Init(key).execute();
        }

        public void Activate()
        {
            Injector.GetInstance<FlagsService>().Activate();
        }
    }
}
