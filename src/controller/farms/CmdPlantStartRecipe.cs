using System;
using Glib.utils.commands;
using Brirerix.controller.plants;
using Brirerix.controller.recipes;
using Brirerix.model.proxy;
using Brirerix.model.proxy.plant;
using Brirerix.net.bridge;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.controller.farms
{
    /// <summary>
    /// Starts a new growth cycle on a plant that has no recipe running yet.
    /// </summary>
    public class CmdPlantStartRecipe : Command
    {
        [Mivotix.Di.Inject]
        public PlantCmds PlantCmds;

        [Mivotix.Di.Inject]
        public INetBridge_GameObjectPlant Srv;

        [Mivotix.Di.Inject]
        public PlantSignals PlantSignals;

        [Mivotix.Di.Inject]
        public RecipesCmds RecipesCmds;

        [Mivotix.Di.Inject]
        public TimersUidProxy TimersUidProxy;

        [Mivotix.Di.Inject]
        public Brirerix.controller.serverSynchronizer.ServerSynchronizer ServerSynchronizer;

        private PlantObjectModel _objectModel;

        public new ICommand Init(PlantObjectModel objectModel)
        {
            _objectModel = objectModel;
            return this;
        }

        public override void execute()
        {
            base.execute();

            if (_objectModel == null)
            {
                throw new Exception("objectModel==null!");
            }
            
            // Other states are ignored, so calling this on a growing or ripe plant does nothing.
            if (_objectModel.State == PlantStates.Undefined)
            {
                // Both uids are reserved on the client and sent to the server, so both sides use
                // the same ids without waiting for a reply.
                int timerUid = TimersUidProxy.NextUidInc();
                int recipeUid = TimersUidProxy.NextUidInc();
                Srv.Start(_objectModel.Uid).addOnce(ServerSynchronizer.PlantStart(_objectModel.Info.Id,
                    recipeUid, timerUid));
                // Applied at once instead of on the server callback, which only performs sync.
                onStarted(recipeUid, timerUid);
            }

        }

        void onStarted(int recipeUid,int timerUid)
        {
            if (_objectModel.IsDestroyed)
            {
                return;
            }

            _objectModel.RecipeUid = recipeUid;
            _objectModel.RecipeState = RecipeStates.Started;
            _objectModel.State = PlantStates.Work;
            // The recipe must be registered before it can be started.
            RecipesCmds.AddRecipe(recipeUid, _objectModel.PlantInfo.Recipe.Id, 0, timerUid);
            RecipesCmds.StartRecipe(recipeUid);
            PlantSignals.OnStarted.dispatch(_objectModel);
            PlantSignals.OnStateChanged.dispatch(_objectModel);
            // The time handler is added last, after the plant state and recipe exist.
            PlantCmds.AddTimeHandler(_objectModel);
        }
    }
}
