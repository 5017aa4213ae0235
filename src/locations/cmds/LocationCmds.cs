/*
 * Runs location operations by getting a fresh command from the injector on each call, initialising
 * it with the arguments and executing it at once. For replacement, getReplaceCmds picks a command
 * from the old object's module id and group ids, and both ReplaceObject overloads share that
 * choice. The spawn methods return the mediator that the command exposes after it has run.
 * Injector must be set before any method is called, because every method goes through it.
 */
using System.Collections.Generic;
using Mivotix.Di;
using Brirerix.confs;
using Brirerix.model.deploy;
using Brirerix.objects.brirerixObject.view;
using Brirerix.objects;

namespace Brirerix.locations.cmds
{
    public class LocationCmds : ILocationCmds
    {
        [Inject] public IInjector Injector;

        public void CreateObjects(ObjectInfo info, List<uint> uids, List<DeployPosition> positions
            , List<BrirerixObjectModel> result)
        {
            // The caller's result list is handed to the command rather than a new list being
            // returned.
            Injector.GetInstance<CmdLocationCreateGameObjects>().init(info, uids, positions, result).execute();
        }

        public void ModifyObject(BrirerixObjectModel objectModel, bool isCatalystEvent)
        {
            Injector.GetInstance<CmdModifyObject>().Init(objectModel, isCatalystEvent).execute();
        }

        public void RemoveObject(BrirerixObjectModel obj)
        {
            Injector.GetInstance<CmdLocationRemoveObject>().Init(obj).execute();

        }

        public void AddObject(BrirerixObjectModel obj, ILocation location = null, BrirerixObjectMediator mediator = null)
        {
            CmdLocationAddObject cmd = Injector.GetInstance<CmdLocationAddObject>().Init(obj, location, mediator);
            cmd.execute();
        }

        /// <summary>
        /// Respawn objects are split by their type string. Plants are split by group id, with
        /// Needing checked before Tree. Fields depend on Needing, trash gets the repair command and
        /// every other module gets the plain replace command.
        /// </summary>
        CmdLocationReplaceObject getReplaceCmds(BrirerixObjectModel oldObject )
        {
            if(oldObject.Info.ModuleId == ModuleId.RESPAWN_OBJECT)
            {
                // Relies on respawn-module objects being RespObjectModel instances. Any other type
                // gives null here, and the next line would then fail.
                var respModel = (oldObject as model.proxy.respObj.RespObjectModel);
                if( respModel.RespObjectInfo.Type == "builder")
                {
                    return Injector.GetInstance<CmdLocationReplaceBuilder>();
                } else
                {
                    return Injector.GetInstance<CmdLocationReplaceObject>();
                }
            } else if( oldObject.Info.ModuleId == ModuleId.PLANT)
            {
                // A plant in both the Needing and Tree groups takes this branch, because Needing
                // is tested first.
                if (oldObject.Info.HasGroupId(PlantGroupId.Needing))
                {
                    return Injector.GetInstance<CmdLocationReplaceGnomHarvest>();
                }
                else if (oldObject.Info.HasGroupId(PlantGroupId.Tree))
                {
                    return Injector.GetInstance<CmdLocationReplaceTreeHarvest>();
                }
                else
                {
                    return Injector.GetInstance<CmdLocationReplacePlantHarvest>();
                }
            } else if( oldObject.Info.ModuleId == ModuleId.FIELD)
            {
                // A field in the Needing group is replaced plainly. Any other field goes through
                // the seed-plant command.
                if (oldObject.Info.HasGroupId(PlantGroupId.Needing))
                {
                    return Injector.GetInstance<CmdLocationReplaceObject>();
                }
                return Injector.GetInstance<CmdLocationReplaceSeedPlant>();
            } else if (oldObject.Info.ModuleId == ModuleId.TRASH)
            {
                return Injector.GetInstance<CmdLocationReplaceRepair>();
            } else
            {
                return Injector.GetInstance<CmdLocationReplaceObject>();

            }



        }

        public void ReplaceObject(BrirerixObjectModel oldObject, BrirerixObjectModel newObj)
        {
            // Both overloads make the same command choice and differ only in whether the new
            // object is given as a model or as an id.
            getReplaceCmds(oldObject).Init(oldObject, newObj).execute();
        }

        public void ReplaceObject(BrirerixObjectModel oldObject, int newObjectId)
        {
            getReplaceCmds(oldObject).Init(oldObject, newObjectId).execute();
        }

        public void OpenArea(MapArea mapArea, List<gameObjs.StateModel> stateModels)
        {
            Injector.GetInstance<CmdLocationOpenArea>().Init(mapArea, stateModels).execute();
        }

        /// <summary>
        /// A null locationType is passed through to the command unchanged.
        /// </summary>
        public void Set(int playerGid, MapData mapData, string locationType = null)
        {
            Injector.GetInstance<CmdLocationSet>().Init(playerGid, mapData, locationType).execute();
        }

        public void Build(ILocation location, MapData mapData )
        {
            Injector.GetInstance<CmdLocationBuild>().Init(location, mapData).execute();
        }

        public void Destroy(ILocation location)
        {
            Injector.GetInstance<CmdLocationDestroy>().Init(location).execute();
        }

        public BrirerixObjectMediator SpawnVirtualObject(int objectId, int cellX, int cellY, bool spawnIsExist = false)
        {
            CmdSpawnVirtualObject cmd = Injector.GetInstance<CmdSpawnVirtualObject>().Init(objectId, cellX, cellY, spawnIsExist);
            // Mediator is read only after execute, so it holds what the command produced.
            cmd.execute();
            return cmd.Mediator;
        }

        public BrirerixObjectMediator SpawnVirtualObject(int objectId, IntPoint cell, bool spawnIsExist = false)
        {
            CmdSpawnVirtualObject cmd = Injector.GetInstance<CmdSpawnVirtualObject>().Init(objectId, cell.X, cell.Y, spawnIsExist);
            cmd.execute();
            return cmd.Mediator;
        }

        public BrirerixObjectMediator SpawnVirtualObject(int objectId, BrirerixObjectMediator target, int offsetX = 0, int offsetY = 0, bool spawnIsExist = false)
        {
            // The cell is the target's position plus the offsets, so a target at (5,3) with
            // offsetX 2 gives cell (7,3).
            CmdSpawnVirtualObject cmd = Injector.GetInstance<CmdSpawnVirtualObject>().Init(objectId, target.ObjectModel.X + offsetX, target.ObjectModel.Y + offsetY, spawnIsExist);
            cmd.execute();
            return cmd.Mediator;
        }

        public void ClickByArea(MapArea mapArea)
        {
            Injector.GetInstance<CmdClickByArea>().Init(mapArea).Execute();
        }
    }
}
