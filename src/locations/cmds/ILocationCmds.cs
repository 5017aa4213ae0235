/*
 * Declares location commands. They create objects from an ObjectInfo with uids and deploy
 * positions into a result list, and they add, modify, remove and replace objects. They open map
 * areas with state models and set, build and destroy a whole location. Virtual objects can be
 * spawned at a cell, at an IntPoint or at an offset from a target mediator.
 */
namespace Brirerix.locations.cmds
{
    using System.Collections.Generic;
    using Glib.utils.commands;
    using Brirerix.model.deploy;
    using Brirerix.confs;
    using Brirerix.objects;
    using Brirerix.objects.brirerixObject.view;
    using Brirerix.gameObjs;
    using UnityEngine;

    public interface ILocationCmds
    {
        void CreateObjects(ObjectInfo info, List<uint> uids, List<DeployPosition> positions, List<BrirerixObjectModel> result);
        void ModifyObject(BrirerixObjectModel objectModel, bool isCatalystEvent);
        void RemoveObject(BrirerixObjectModel obj);
        void AddObject(BrirerixObjectModel obj, ILocation location=null, BrirerixObjectMediator mediator = null);
        void ReplaceObject(BrirerixObjectModel oldObject, BrirerixObjectModel newObject);
        void ReplaceObject(BrirerixObjectModel oldObject, int newObjectId);
        void OpenArea(MapArea mapArea, List<StateModel> stateModels);

        void Set(int playerGid, MapData mapData, string locationType = null);
        void Build(ILocation location, MapData mapData);
        void Destroy(ILocation location);

        /// <summary>
        /// spawnIsExist defaults to false on all three SpawnVirtualObject overloads.
        /// </summary>
        BrirerixObjectMediator SpawnVirtualObject(int objectId, int cellX, int cellY, bool spawnIsExist=false);
        BrirerixObjectMediator SpawnVirtualObject(int objectId, IntPoint cell, bool spawnIsExist=false);
        BrirerixObjectMediator SpawnVirtualObject(int objectId, BrirerixObjectMediator target, int offsetX=0, int offsetY=0, bool spawnIsExist=false);
        void ClickByArea(MapArea mapArea);
    }
}
