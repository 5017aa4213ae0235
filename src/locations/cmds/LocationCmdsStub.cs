/*
 * Implements the location command interface without doing anything: every void method has an empty
 * body and every spawn overload returns null. Code wired to it sees no location changes and must
 * cope with a null mediator.
 */
using System.Collections.Generic;
using Brirerix.confs;
using Brirerix.gameObjs;
using Brirerix.model.deploy;
using Brirerix.model.proxy.plant;
using Brirerix.model.proxy.respObj;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;

namespace Brirerix.locations.cmds
{
    public class LocationCmdsStub : ILocationCmds
    {
        /// <summary>
        /// The result list is left as passed, so callers see no created objects.
        /// </summary>
        public void CreateObjects(ObjectInfo info, List<uint> uids, List<DeployPosition> positions
            , List<BrirerixObjectModel> result)
        {

        }

        public void ModifyObject(BrirerixObjectModel objectModel, bool isCatalystEvent)
        {

        }

        public void RemoveObject(BrirerixObjectModel obj)
        {

        }

        public void AddObject(BrirerixObjectModel obj, ILocation location = null, BrirerixObjectMediator mediator = null)
        {

        }

        public void ReplaceObject(BrirerixObjectModel oldObj, BrirerixObjectModel newObj)
        {

        }

        public void ReplaceObject(BrirerixObjectModel oldObject, int newObjectId)
        {

        }

        /// <summary>
        /// These overloads for respawn, field and plant models exist only here. A call whose
        /// argument has one of those static types picks them over the base-model overload, and they
        /// also do nothing.
        /// </summary>
        public void ReplaceObject(RespObjectModel oldObject, int newObjectId)
        {

        }

        public void ReplaceObject(FieldObjectModel oldObject, int plantId)
        {

        }

        public void ReplaceObject(PlantObjectModel oldObject, int transformationId)
        {

        }

        public void OpenArea(MapArea mapArea, List<StateModel> stateModels)
        {

        }

        public void Set(int playerGid, MapData mapData, string locationType = null)
        {

        }

        public void Build(ILocation location, MapData mapData )
        {

        }

        public void Destroy(ILocation location)
        {

        }

        public BrirerixObjectMediator SpawnVirtualObject(int objectId, int cellX, int cellY, bool spawnIsExist = false)
        {
            return null;
        }

        public BrirerixObjectMediator SpawnVirtualObject(int objectId, IntPoint cell, bool spawnIsExist = false)
        {
            return null;
        }

        /// <summary>
        /// offsetX and offsetY have no defaults here, so a call made through this class type must
        /// pass both.
        /// </summary>
        public BrirerixObjectMediator SpawnVirtualObject(int objectId, BrirerixObjectMediator target, int offsetX, int offsetY, bool spawnIsExist = false)
        {
            return null;
        }

        public void ClickByArea(MapArea mapArea)
        {

        }
    }
}
