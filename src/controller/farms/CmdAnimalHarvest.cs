using Mivotix.Di;
using Brirerix.model.proxy.farms;
using Brirerix.items;
using Brirerix.model.provider;
using Brirerix.controller.drop;
using Brirerix.model.proxy;
using System.Collections.Generic;
using Brirerix.net.bridge;
using Brirerix.modules.storage.model;
using Brirerix.controller.storage;
using Brirerix.model.proxy.recipes;
using Brirerix.objects;
using Brirerix.controller.recipes;
using Brirerix.controller.sound;
using Brirerix.gui.controls.hints;
using Brirerix.controller.serverSynchronizer;
using Brirerix.modules.resource;
using Glib.utils.commands;
using UnityEngine;

namespace Brirerix.controller.farms
{
  /// <summary>
  /// Pooled command; every exit path must call ReleaseInstance or the instance is never returned to
  /// the pool.
  /// </summary>
  [PoolLimit(4)]
  public class CmdAnimalHarvest : PoolableObject, ICommand
  {
    [Inject]
    public AnimalSignals AnimalSignals;
    [Inject]
    public IDropCmds DropCmds;
    [Inject]
    public INetBridge_GameObjectAnimal Srv;
    [Inject]
    public StorageCmds StorageCmds;
    [Inject]
    public BrirerixObjectSignals BrirerixObjectSignals;
    [Inject]
    public RecipesProxy RecipesProxy;
    [Inject]
    public RecipesCmds RecipesCmds;
    [Inject]
    public IResourceCmds ResourceCmds;
    [Inject]
    public SoundProvider SoundProvider;
    [Inject]
    public ISoundCmds SoundCmds;
    [Inject]
    public DropCallDataFactory dropCallDataFactory;
    [Inject]
    public ServerSynchronizer ServerSynchronizer;

    private AnimalObjectModel _model;
    private RectTransform _dropTransform;
    private List<ItemPoint> _output;

    public ICommand Init(AnimalObjectModel model, RectTransform dropTransform)
    {
      _model = model;
      _dropTransform = dropTransform;
      return this;
    }

    public void execute()
    {
      // An invalid request releases the instance at once instead of leaving it open.
      if (!IsValid)
      {
        ReleaseInstance();
        return;
      }

      var recipeModel = RecipesProxy.GetRecipeModel(_model.RecipeUid);
      var recipeInfo = RecipesProxy.GetRecipeInfo(recipeModel.RecipeId);
      _output = recipeInfo.Output;

      StorageCmds.CheckFullStorage(_output, storageAccess);
    }

    /// <summary>
    /// Harvest requires an unlocked, live animal in state COMPLETE whose recipe model has reached
    /// state 2.
    /// </summary>
    bool IsValid
    {
      get
      {
        if (_model.IsLocked || _model.IsDestroyed)
        {
          return false;
        }

        if (_model.AnimalState != AnimalState.COMPLETE)
        {
          return false;
        }

        var recipeModel = RecipesProxy.GetRecipeModel(_model.RecipeUid);

        if (recipeModel == null || recipeModel.State != 2)
        {
          return false;
        }

        return true;
      }
    }

    /// <summary>
    /// Callback from the storage fullness check; the animal may have changed while it waited, so
    /// validity is checked again.
    /// </summary>
    void storageAccess()
    {
      if (!IsValid)
      {
        ReleaseInstance();
        return;
      }

      _model.Lock("Harvest");

      // The server call is queued and the drop is applied locally straight away, so the lock only
      // covers this synchronous block.
      Srv.GetDrop(_model.Uid).addOnce(ServerSynchronizer.AnimalHarvest(_model.Info.Id, _output));

      SoundCmds.Play(SoundProvider.GetAnimalHarvest(_model.Info.Id));

      _model.Unlock("Harvest");

      // Output is formatted before it is shown and credited, so the drop and the storage receive
      // the same items.
      _output = ItemUtils.formatItems(_output, true);
      DropCmds.Plus(dropCallDataFactory.Plus(DropPlusCallTypes.CraftingAward, _output, _dropTransform));

      ResourceCmds.Process(_output, false);

      RecipesCmds.CollectRecipe(_model.RecipeUid);

      // Resets the animal to HUNGRY with no recipe (uid -1), the state CmdAnimalFeed expects.
      _model.AnimalState = AnimalState.HUNGRY;
      _model.RecipeState = 0;
      _model.RecipeUid = -1;

      AnimalSignals.OnHarvest.dispatch(_model);
      AnimalSignals.OnStateChanged.dispatch(_model);
      BrirerixObjectSignals.OnGetProfit.dispatch(_model);

      ReleaseInstance();
    }
  }
}
