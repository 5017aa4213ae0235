using Glib.utils.commands;
using Brirerix.controller.recipes;
using Brirerix.controller.storage;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.plant;
using Brirerix.model.provider;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.controller.plants
{
    /// <summary>
    /// Speeds up a growing plant, either for free or by buying the skip cost, and completes its
    /// recipe.
    /// </summary>
    public class CmdPlantSkip : ICommand
    {
        [Mivotix.Di.Inject]
        public ISkipProvider SkipProvider;
        
        [Mivotix.Di.Inject]
        public INetBridge_GameObjectPlant Srv;

        [Mivotix.Di.Inject]
        public IResourceCmds ResourceCmds;

        [Mivotix.Di.Inject]
        public PlantSignals PlantSignals;

        [Mivotix.Di.Inject]
        public Brirerix.controller.drop.IDropCmds DropCmds;

        [Mivotix.Di.Inject]
        public FlyMessageCmds FlyMessageCmds;

        [Mivotix.Di.Inject]
        public Brirerix.gui.core.UIUtils UIUtils;
        
        [Mivotix.Di.Inject]
        public RecipesProxy RecipesProxy;

        [Mivotix.Di.Inject]
        public RecipesProvider RecipesProvider;

        [Mivotix.Di.Inject]
        public Brirerix.controller.recipes.RecipesCmds RecipesCmds;

        [Mivotix.Di.Inject]
        public Brirerix.controller.app.ILockCmds LockCmds;

        private PlantObjectModel _plant;

        private ItemPoint _skipCost;

        int _lockId;

        public ICommand Init(PlantObjectModel objectModel)
        {
            _plant = objectModel;
            return this;
        }

        public void execute()
        {
            if (!IsValid) return;

            // The cost is captured before any purchase so the confirmed price can be compared
            // again later.
            _skipCost = getSkipCost();
            if (SkipProvider.IsFreeSkip(_plant.PlantInfo.Recipe.SkipId))
            {
                BoostAccept();
            }
            else
            {
                ResourceCmds.CheckAndBuy(_skipCost, NERTypes.PLANTS_BOOST(_plant.Info.Id), BoostAccept);
            }
        }

        private void BoostAccept()
        {
            if (!IsValid)
            {
                return;
            }

            // Time passes during the purchase dialog; remaining time only shrinks, so a higher
            // cost means the plant state moved and the skip is dropped.
            if (getSkipCost().count > _skipCost.count)
            {
                return;
            }

            // Taken off the waiting list so the recipe timer does not finish it while the boost is
            // in flight.
            RecipesCmds.RemoveWaiting(_plant);

            _plant.Lock("skip");
            // Global lock held until OnSkipComplete; both branches reach it, so it is always
            // released.
            _lockId = LockCmds.Lock();
            if (SkipProvider.IsFreeSkip(_plant.PlantInfo.Recipe.SkipId))
            {
                Srv.Boost(_plant.Uid, _skipCost);
                // A free skip does not wait for the server and charges zero diamonds locally.
                OnSkipComplete(0, Brirerix.modules.storage.model.ResID.ZeroDiamonds);
            }
            else
            {
                Srv.Boost(_plant.Uid, _skipCost)
                    .addOnce((leftTime,price) => OnSkipComplete(leftTime, price));
            }


            
        }

        private void OnSkipComplete(int leftTime, ItemPoint price)
        {
            // Released before the destroyed check so a destroyed plant cannot leave the global
            // lock held.
            LockCmds.Unlock(_lockId);

            if (_plant.IsDestroyed)
            {
                return;
            }

            _plant.Unlock("skip");
            var model = RecipesProxy.GetRecipeModel(_plant.RecipeUid);
            // A positive leftTime means the server refused the full skip; the timer is corrected
            // to its time and waiting resumes, with no charge.
            if (leftTime > 0)
            {
                FlyMessageCmds.FlyMessage(new Brirerix.model.proxy.localizeText.TextData()
                {
                    TextLink = "FlyMessage.SkipFail",
                }, 1f);
                
                RecipesCmds.ActualTimeOffset(model.Uid, leftTime);
                RecipesCmds.AddWaiting(_plant, model);
                return;
            }

            // Only a successful skip spends the price returned by the server.
            ResourceCmds.Process(price,true);

            DropCmds.Minus(price.toVector(), UIUtils.BrirerixObjectToWorldUI(_plant));
            RecipesCmds.CompleteRecipe(model.Uid, true);
            _plant.State = PlantStates.Complete;
            PlantSignals.OnStateChanged.dispatch(_plant);
            PlantSignals.OnSkiped.dispatch(_plant);
        }

        /// <summary>
        /// Remaining time drives the price: a Work plant uses the timer's remainder, an Undefined
        /// one the full recipe time, a Complete one zero.
        /// </summary>
        private ItemPoint getSkipCost()
        {
            var model = RecipesProxy.GetRecipeModel(_plant.RecipeUid);
            var leftTime = 0;
            switch (_plant.State)
            {
                case PlantStates.Work:
                    if (model != null && model.State == RecipeStates.Started)
                    {
                        leftTime = RecipesProvider.GetTimeRemain(model.Uid);
                    }
                    break;
                case PlantStates.Undefined:
                    leftTime = _plant.PlantInfo.Recipe.Time;
                    break;
                case PlantStates.Complete:
                    break;
            }

            return SkipProvider.GetSkipCost(leftTime, _plant.PlantInfo.Recipe.SkipId);
        }

        /// <summary>
        /// Skippable only while growing (Work or Undefined) with a started recipe.
        /// </summary>
        private bool IsValid
        {
            get
            {
                if (_plant == null || _plant.IsLocked || _plant.IsDestroyed)
                {
                    return false;
                }

                if (_plant.State != PlantStates.Work && _plant.State != PlantStates.Undefined)
                {
                    return false;
                }

                var recipeModel = RecipesProxy.GetRecipeModel(_plant.RecipeUid);

                return recipeModel != null && recipeModel.State == RecipeStates.Started;
            }
        }
    }
}
