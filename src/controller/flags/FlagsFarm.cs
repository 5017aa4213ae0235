/*
 * Flags farm objects that hold at least one animal in the COMPLETE state. On each animal state
 * change, every registered farm whose AnimalUids contains that animal's uid is re-evaluated.
 */
using Brirerix.gui.core;
using Brirerix.model.provider;
using Brirerix.model.proxy.farms;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.controller.flags
{
    public class FlagsFarm : FlagsController
    {
        [Inject]
        public AnimalSignals AnimalSignals;

        [Inject]
        public AnimalDataProvider AnimalDataProvider;
        
        protected override void init()
        {
            AnimalSignals.OnStateChanged.add(onStateChanged);
        }

        private void onStateChanged(AnimalObjectModel animal)
        {
            // A state change for an animal that no registered farm lists updates nothing.
            foreach (var model in _mediators.Keys)
            {
                if (!(model is FarmObjectModel farm))
                {
                    continue;
                }

                if (!farm.AnimalUids.Contains(animal.Uid))
                {
                    continue;
                }
                
                updateFlag(farm);
            }
        }

        protected override void updateFlag(BrirerixObjectModel model)
        {
            // Non-farm models are ignored without touching any flag.
            if (!(model is FarmObjectModel farm))
            {
                return;
            }

            if (AnimalDataProvider.HasAnimalInState(farm, AnimalState.COMPLETE))
            {
                addFlag(farm);
            }
            else
            {
                removeFlag(farm);
            }
        }

        protected override UIRootData initRootData(UIFlagData.FlagKeys key)
        {
            return UIDataUtils.FarmFlagData();
        }
    }
}
