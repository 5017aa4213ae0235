/*
 * Restores an animal when it is initialized: recomputes AnimalState through AnimalDataProvider
 * and, when the recipe state is 1, registers the animal with AnimalCmds for timed updates.
 */
using System;
using Glib.utils.commands;
using Brirerix.controller.farms;
using Brirerix.model.provider;
using Brirerix.model.proxy.farms;
using Mivotix.Di;

namespace Brirerix.objects.cmds
{
    public class CmdInitObjectAnimal : ICmdInitObjectBase
    {
        [Inject]
        public AnimalCmds AnimalCmds;

        [Inject]
        public AnimalDataProvider AnimalDataProvider;
        
        private AnimalObjectModel _animal;

        public CmdInitObjectAnimal()
        {
        }

        public ICommand Init(BrirerixObjectModel objectModel)
        {
            // Any model that isn't an AnimalObjectModel throws.
            if ((objectModel is AnimalObjectModel) == false)
                throw new Exception("!(objectModel is AnimalObjectModel)");
            
            this._animal = (AnimalObjectModel) objectModel;
            return this;
        }

        public void execute()
        {
            _animal.AnimalState = AnimalDataProvider.GetAnimalState(_animal);

            // Other recipe states get no time handler.
            if (_animal.RecipeState == 1)
            {
                this.AnimalCmds.AddTimeHandler(_animal);
            }
        }
    }
}
