/*
 * Registers a farm with AnimalProxy by object id and uid when it is initialized, but only while
 * LocationModule.IsUser is true. Init throws for any model that isn't a FarmObjectModel.
 */
using System;
using Glib.utils.commands;
using Brirerix.locations;
using Brirerix.model.proxy;
using Brirerix.model.proxy.farms;
using Mivotix.Di;

namespace Brirerix.objects.cmds
{
    public class CmdInitObjectFarm : ICmdInitObjectBase
    {
        [Inject]
        public BrirerixObjectProxy BrirerixObjectProxy;
        
        [Inject]
        public ILocationModule LocationModule;
        
        [Inject]
        public AnimalProxy AnimalProxy;
        
        private FarmObjectModel _farm;

        public CmdInitObjectFarm()
        {
        }

        public ICommand Init(BrirerixObjectModel objectModel)
        {
            if ((objectModel is FarmObjectModel) == false)
                throw new Exception("!(objectModel is FarmObjectModel)");
            
            this._farm = (FarmObjectModel) objectModel;
            return this;
        }

        public void execute()
        {
            // When IsUser is false, execute does nothing.
            if (this.LocationModule.IsUser)
            {
                this.AnimalProxy.AddFarm(this._farm.Info.Id, this._farm.Uid);
            }
        }
    }
}
