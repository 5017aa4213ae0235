using Brirerix.locations;
using Mivotix.Di;
using Brirerix.model.proxy.farms;
using Brirerix.model.provider;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Brirerix.objects;
using Brirerix.model.proxy;
using UnityEngine;
using System.Collections.Generic;
using Brirerix.controller.drop;
using Brirerix.net;
using Brirerix.items;
using Brirerix.gui.controls.hints;
using Brirerix.objects.cmds;
using Brirerix.model.proxy.localizeText;
using Brirerix.controller.storage;
using Brirerix.modules.storage.model;
using Glib.utils.commands;
using Brirerix.gameObjs;
using Brirerix.controller.serverSynchronizer;

namespace Brirerix.controller.farms
{
  /// <summary>
  /// Buys one animal into a farm pen, up to the farm's Limit.
  /// </summary>
  public class CmdBuyAnimal : Command
  {
    [Inject]
    public ILocationModule location;
    [Inject]
    public AnimalDataProvider AnimalDataProvider;
    [Inject]
    public IResourceCmds ResourceCmds;
    [Inject]
    public INetBridge_GameObjectAnimal Srv;
    [Inject]
    public AnimalSignals AnimalSignals;
    [Inject]
    public IBrirerixObjectModelFactory BrirerixObjectModelFactory;
    [Inject]
    public BrirerixObjectProxy BrirerixObjectProxy;
    [Inject]
    public IObjectCmds ObjectCmds;
    [Inject]
    public IDropCmds DropCmds;
    [Inject]
    public ServerSynchronizer ServerSynchronizer;

    int _farmUid;
    FarmObjectModel _farmModule;
    List<ItemPoint> _costs;
    RectTransform _dropTransform;
    int _lockId;

    public ICommand Init(int farmUid, RectTransform dropTransform)
    {
      _farmUid = farmUid;
      _dropTransform = dropTransform;
      return this;
    }

    public override void execute()
    {
      base.execute();

      _farmModule = location.Current.GetObjectByUid(_farmUid) as FarmObjectModel;

      if (_farmModule == null)
        return;

      // Example: with Limit 3 and 3 animal uids already present, the purchase is refused.
      if (_farmModule.AnimalUids.Count >= _farmModule.FarmInfo.Limit)
        return;

      _costs = AnimalDataProvider.GetAnimalCost(_farmModule);

      ResourceCmds.CheckAndBuy(_costs, NERTypes.SHOP_BUY, _buyAccept);
    }

    void _buyAccept()
    {
      // The object uid is picked on the client and passed to the synchronizer, so the local object
      // and the server request share it.
      int objUid = BrirerixObjectProxy.NextObjectUid;

      Srv.Buy(_farmUid).addOnce(ServerSynchronizer.AnimalBuy(objUid));

      buyComplete(objUid);
    }

    void buyComplete(int objUid)
    {
      ResourceCmds.Process(_costs, true);

      DropCmds.Minus(_costs, _dropTransform);

      _farmModule.AnimalUids.Add(objUid);

      // The new animal's state is created from scratch with only its uid and the farm's animal id
      // set.
      StateModel sm = new StateModel(-1);

      sm.Uid = objUid;
      sm.Id = _farmModule.FarmInfo.AnimalId;

      var animalModule = BrirerixObjectModelFactory.CreateModel(BrirerixObjectProxy.GetObjectInfo(sm.Id), sm) as AnimalObjectModel;

      ObjectCmds.InitObject(animalModule);

      location.Current.AddObject(animalModule);

      AnimalSignals.OnAnimalAdded.dispatch(_farmModule, animalModule);
    }
  }
}
