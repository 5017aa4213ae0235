using Brirerix.model.proxy;
using Mivotix.Di;
using Brirerix.modules.storage.model;
using Brirerix.model.proxy.farms;
using Brirerix.net;
using Brirerix.controller.drop;
using Brirerix.controller.recipes;
using Brirerix.gui.controls.hints;
using Brirerix.controller.sound;
using Brirerix.model.provider;
using Brirerix.net.bridge;
using Brirerix.controller.storage;
using Brirerix.modules.resource;
using Glib.utils.commands;
using Brirerix.model.proxy.recipes;
using Brirerix.objects;
using Brirerix.controller.serverSynchronizer;
using UnityEngine;

namespace Brirerix.controller.farms
{
  /// <summary>
  /// Feeds a HUNGRY animal, buying any missing input first, then applies the result locally without
  /// waiting for the server reply.
  /// </summary>
  public class CmdAnimalFeed : ICommand
  {
    [Inject]
    public ResourceProxy ResourceProxy;
    [Inject]
    public IResourceCmds ResourceCmds;
    [Inject]
    public INetBridge_GameObjectAnimal Srv;
    [Inject]
    public AnimalSignals AnimalSignals;
    [Inject]
    public AnimalCmds AnimalCmds;
    [Inject]
    public IServerTime ServerTime;
    [Inject]
    public IDropCmds DropCmds;
    [Inject]
    public RecipesCmds RecipesCmds;
    [Inject]
    public ISoundCmds SoundCmds;
    [Inject]
    public SoundProvider SoundProvider;
    [Inject]
    public ServerSynchronizer ServerSynchronizer;
    [Inject]
    public TimersUidProxy TimersUidProxy;

    private AnimalInfo _animalInfo;
    private AnimalObjectModel _animalObjectModel;
    private RectTransform _dropTransform;

    public ICommand Init(AnimalObjectModel animalObjectModel, RectTransform dropTransform)
    {
      _animalObjectModel = animalObjectModel;
      _dropTransform = dropTransform;
      return this;
    }

    public void execute()
    {
      if (_animalObjectModel.IsLocked) return;
      if (_animalObjectModel.AnimalState != AnimalState.HUNGRY) return;

      _animalInfo = _animalObjectModel.AnimalInfo;

      // The purchase step may run asynchronously, so _checked repeats the lock and state checks.
      ResourceCmds.CheckAndBuy(_animalInfo.Recipe.Input, NERTypes.ANIMAL_FEED(_animalInfo.ObjectId), _checked);
    }
    void _checked()
    {
      if (_animalObjectModel.IsLocked) return;
      if (_animalObjectModel.AnimalState != AnimalState.HUNGRY) return;


      // The store is checked again because the purchase may have been declined or partial.
      if (ResourceProxy.RealStore.check(_animalInfo.Recipe.Input))
      {
        _animalObjectModel.Lock();

        ResourceCmds.Process(_animalInfo.Recipe.Input, true);

        if (_dropTransform != null)
        {
          DropCmds.Minus(_animalInfo.Recipe.Input, _dropTransform);
        }
        else
        {
          DropCmds.Minus(_animalInfo.Recipe.Input);
        }

        var animalUid = _animalObjectModel.Uid;

        // Both uids come from the same counter and are taken in this order, so the server
        // synchronizer receives the same ids that the local recipe uses.
        var clientTimerUid = TimersUidProxy.NextUidInc();
        var recipeUid = TimersUidProxy.NextUidInc();

        Srv.Feed(animalUid)
          .addOnce(ServerSynchronizer.AnimalFeed(animalUid, recipeUid, clientTimerUid));

        // Applied locally at once; the server reply is handled only by ServerSynchronizer.
        OnStartCraftingResponse(animalUid, recipeUid, clientTimerUid);
      }
    }
    void OnStartCraftingResponse(int animalUid, int recipeUid, int timerUid)
    {
      _animalObjectModel.Unlock();

      SoundCmds.Play(SoundProvider.GetAnimalFeed(_animalObjectModel.Info.Id));

      // The recipe is created and started before the animal points to it, so time handlers can
      // resolve RecipeUid right away.
      RecipesCmds.AddRecipe(recipeUid, _animalObjectModel.AnimalInfo.Recipe.Id, 0, timerUid);
      RecipesCmds.StartRecipe(recipeUid);
      _animalObjectModel.FeedTimeHint = ServerTime.CurrentTime;
      _animalObjectModel.AnimalState = AnimalState.PROCESS;
      _animalObjectModel.RecipeState = 1;
      _animalObjectModel.RecipeUid = recipeUid;
      AnimalSignals.OnAnimalFeed.dispatch(_animalObjectModel);
      AnimalSignals.OnStateChanged.dispatch(_animalObjectModel);

      AnimalCmds.AddTimeHandler(_animalObjectModel);
    }
  }
}
