using Mivotix.Di;
using Brirerix.net.bridge;
using Brirerix.model.proxy.farms;
using Brirerix.model.proxy;
using Brirerix.controller.recipes;
using Brirerix.objects;
using Glib.utils.commands;
using Brirerix.model.proxy.recipes;
using Brirerix.model.provider;

namespace Brirerix.controller.farms
{
  public class CmdAnimalActualTime : Command
  {
    [Inject]
    public INetBridge_GameObjectAnimal Srv;
    [Inject]
    public AnimalCmds AnimalCmds;
    [Inject]
    public AnimalSignals AnimalSignals;
    [Inject]
    public RecipesProxy RecipesProxy;
    [Inject]
    public RecipesCmds RecipesCmds;
    [Inject]
    public RecipesProvider RecipesProvider;

    public AnimalObjectModel Animal;

    public ICommand Init(AnimalObjectModel animalObjectModel)
    {
      Animal = animalObjectModel;
      return this;
    }

    public override void execute()
    {
      base.execute();
      if (Animal == null)
        return;

      // A locked animal already has a request in flight; a second ActualTime call would duplicate
      // it.
      if (Animal.IsLocked)
        return;

      if (Animal.AnimalState != AnimalState.PROCESS)
        return;

      var recipeModel = RecipesProxy.GetRecipeModel(Animal.RecipeUid);

      if (recipeModel == null || recipeModel.State != 1)
      {
        return;
      }

      // Only an expired local timer (remaining time 0 or less) is checked against the server.
      var remainTime = RecipesProvider.GetTimeRemain(recipeModel.Uid);
      if (remainTime > 0)
      {
        return;
      }

      // Stops the waiting handler and locks the animal so no further timeout check starts before
      // the reply arrives.
      RecipesCmds.RemoveWaiting(Animal);
      Animal.Lock("timeout");
      Srv.ActualTime(Animal.Uid).addOnce(_onActualTime);
    }
    void _onActualTime(int lifetime)
    {
      Animal.Unlock("timeout");

      // State may have changed while waiting for the server, so every condition is checked again
      // before the reply is applied.
      var recipeModel = Animal.AnimalState != AnimalState.PROCESS
        ? null
        : RecipesProxy.GetRecipeModel(Animal.RecipeUid);

      if (recipeModel == null || recipeModel.State != 1 || Animal.IsDestroyed)
        return;

      // Server still reports time left: the local timer is shifted by that lifetime and the
      // waiting handler is registered again.
      if (lifetime > 0)
      {
        RecipesCmds.ActualTimeOffset(recipeModel.Uid, lifetime);
        AnimalCmds.AddTimeHandler(Animal);
      }
      else
      {
        RecipesCmds.CompleteRecipe(recipeModel.Uid, true);
        Animal.AnimalState = AnimalState.COMPLETE;
        AnimalSignals.OnStateChanged.dispatch(Animal);
      }
    }
  }
}
