using Brirerix.locations;
using Brirerix.model.proxy.farms;
using UnityEngine;
using Mivotix.Di;
using Brirerix.model.provider;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Brirerix.objects;
using Brirerix.net;
using System;
using Brirerix.controller.drop;
using Brirerix.controller.recipes;
using Brirerix.model.proxy.recipes;
using Brirerix.items;
using Brirerix.controller.storage;
using Brirerix.gui.controls.hints;
using Brirerix.model.proxy.localizeText;
using Brirerix.modules.storage.model;
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.controller.app;


namespace Brirerix.controller.farms
{
  /// <summary>
  /// Finishes an animal's production early, free or for a cost based on the remaining time.
  /// </summary>
  public class CmdAnimalSkip : ICommand
  {
    public AnimalObjectModel Animal;

    [Inject]
    public ISkipProvider SkipProvider;
    [Inject]
    public IResourceCmds ResourceCmds;
    [Inject]
    public INetBridge_GameObjectAnimal Srv;
    [Inject]
    public AnimalSignals AnimalSignals;
    [Inject]
    public IDropCmds Drop;
    [Inject]
    public FlyMessageCmds FlyMessageCmds;
    [Inject]
    public RecipesProxy RecipesProxy;
    [Inject]
    public RecipesCmds RecipesCmds;
    [Inject]
    public RecipesProvider RecipesProvider;
    [Inject]
    public ILockCmds LockCmds;

    RecipeModel _recipeModel;
    RectTransform _dropTransform;
    int _lockId;

    public ICommand Init(BrirerixObjectModel objectModel, RectTransform dropTransform)
    {
      // Accepts the base model type but rejects anything that is not an animal.
      if (!(objectModel is AnimalObjectModel))
        throw new ArgumentException("!(objectModel is AnimalObjectModel)");

      Animal = (AnimalObjectModel)objectModel;
      _dropTransform = dropTransform;
      return this;
    }

    public void execute()
    {
      if (Animal.IsLocked) return;

      if (Animal.AnimalState != AnimalState.PROCESS)
        return;

      var recipeModel = RecipesProxy.GetRecipeModel(Animal.RecipeUid);

      if (recipeModel == null || recipeModel.State != 1) return;

      // Locked while the purchase step is pending; SkipAccept and SkipDecline each release this
      // lock.
      Animal.Lock("skip");

      var animalInfo = Animal.AnimalInfo;
      if (SkipProvider.IsFreeSkip(animalInfo.Recipe.SkipId))
      {
        SkipAccept();
      }
      else
      {
        var remainTime = RecipesProvider.GetTimeRemain(recipeModel.Uid);
        var cost = SkipProvider.GetSkipCost(remainTime, animalInfo.Recipe.SkipId);
        ResourceCmds.CheckAndBuy(cost, NERTypes.ANIMAL_BOOST(Animal.Info.Id), SkipAccept, SkipDecline);
      }
    }

    void SkipDecline()
    {
      Animal.Unlock("skip");
    }

    void SkipAccept()
    {
      // Unlocks first so the checks below see state from other commands only, then locks again for
      // the server call.
      Animal.Unlock("skip");

      if (Animal.IsLocked)
        return;

      if (Animal.AnimalState != AnimalState.PROCESS)
        return;

      var recipeModel = RecipesProxy.GetRecipeModel(Animal.RecipeUid);

      if (recipeModel == null || recipeModel.State != 1)
        return;

      Animal.Lock("skip");


      // A global lock is held as well until OnBoostComplete runs.
      _lockId = LockCmds.Lock();
      _recipeModel = recipeModel;

      var animalInfo = Animal.AnimalInfo;
      var remainTime = RecipesProvider.GetTimeRemain(recipeModel.Uid);
      var cost = SkipProvider.GetSkipCost(remainTime, animalInfo.Recipe.SkipId);

      RecipesCmds.RemoveWaiting(Animal);
      // A free skip does not wait for the server and completes at once with a zero price.
      if (SkipProvider.IsFreeSkip(animalInfo.Recipe.SkipId))
      {
        Srv.Boost(Animal.Uid, cost);
        OnBoostComplete(0, ResID.ZeroDiamonds);
      }
      else
      {
        Srv.Boost(Animal.Uid, cost).addOnce(OnBoostComplete);
      }
    }

    void OnBoostComplete(int lifetime, ItemPoint price)
    {
      Animal.Unlock("skip");
      LockCmds.Unlock(_lockId);

      // A positive lifetime means the server still had time left; the timer is corrected, the
      // animal waits again and no price is charged.
      if (lifetime > 0)
      {
        RecipesCmds.ActualTimeOffset(_recipeModel.Uid, lifetime);
        RecipesCmds.AddWaiting(Animal, _recipeModel);
        FlyMessageCmds.FlyMessage(new TextData()
        {
          TextLink = "FlyMessage.SkipFail"
        });
      }
      else
      {
        ResourceCmds.Process(price);
        Animal.AnimalState = AnimalState.COMPLETE;
        Drop.Minus(price.toVector(), _dropTransform);
        RecipesCmds.CompleteRecipe(_recipeModel.Uid, true);

        AnimalSignals.OnHarvest.dispatch(Animal);
        AnimalSignals.OnStateChanged.dispatch(Animal);
        AnimalSignals.OnSkiped.dispatch(Animal);
      }
    }
  }
}
