/*
 * Picks a position to deploy an object next to related objects. getObjects chooses the related
 * objects by module type and group. FindPreferdPosition asks the grid for free positions around
 * each related object, keeps those inside the "base" zone, scores them, and returns the highest.
 * Spots around the previously placed object weigh ten times more. With no scored spot, it falls
 * back to a free point in the "base_plus" rectangles, or IntPoint.Zero when that zone is absent.
 */
using System;
using System.Collections.Generic;
using Brirerix.confs;
using Brirerix.confs.map;
using Brirerix.locations;
using Glib.utils;
using Mivotix.Di;

namespace Brirerix.objects.cmds
{
    public class DeployUtils
    {
        #region Inject
        
        [Inject]
        public ILocationModule LocationModule;

        [Inject]
        public MapAreaInfoManager MapAreaInfoManager;

        #endregion


        /// <summary>
        /// Describes an earlier placed object; FindPreferdPosition uses only its Uid, to weight
        /// spots around it.
        /// </summary>
        public struct PrevObject
        {
            public int Uid;
            public ObjectInfo ObjectInfo;
            public bool Flipped;
            public IntPoint Position;

            /// <summary>
            /// The null value has Uid -1 and no info, and IsNull checks only ObjectInfo.
            /// </summary>
            static public PrevObject Null
            {
                get
                {
                    return new PrevObject
                    {
                        ObjectInfo = null,
                        Flipped = false,
                        Position = IntPoint.Zero,
                        Uid = -1
                    };
                }
            }

            public bool IsNull()
            {
                return ObjectInfo == null;
            }
        }

        public DeployUtils()
        {

        }

        /// <summary>
        /// Chooses the related objects. Fields in group 2 or 9 use that group. Craft objects and
        /// respawn objects of type "builder" use every object that passes filterBuilder. Anything
        /// else, including fields in neither group, uses the objects with the same info id. A null
        /// target throws.
        /// </summary>
        List<BrirerixObjectModel> getObjects(BrirerixObjectModel targetObject)
        {
            if (targetObject == null)
            {
                throw new ArgumentNullException("targetObject==null");
            }

            var locat = LocationModule.Current;
            if (targetObject.Info.ModuleId == ModuleId.FIELD)
            {
                if (targetObject.Info.HasGroupId(2))
                {
                    return locat.GetObjectsByGroup(2);
                }
                else
                    if (targetObject.Info.HasGroupId(9))
                {
                    return locat.GetObjectsByGroup(9);
                }
            }
            else
                if (targetObject.Info.ModuleId == ModuleId.CRAFT || (targetObject.Info.ModuleId == ModuleId.RESPAWN_OBJECT
                && (targetObject.Info.MainModuleInfo as Brirerix.model.proxy.respObj.RespObjectInfo).Type == "builder"))
            {
                return locat.GetObjects(filterBuilder);
            }

            return locat.GetObjectsById(targetObject.Info.Id);
        }

        /// <summary>
        /// Accepts craft objects and respawn objects whose type is "builder"; it rejects null.
        /// </summary>
        bool filterBuilder(BrirerixObjectModel model)
        {
            if (model == null)
            {
                return false;
            }

            if (model.Info.ModuleId == ModuleId.CRAFT)
            {
                return true;
            }
            if (model.Info.ModuleId == ModuleId.RESPAWN_OBJECT
                && (model.Info.MainModuleInfo as Brirerix.model.proxy.respObj.RespObjectInfo).Type == "builder")
            {
                return true;
            }

            return false;
        }

        public IntPoint FindPreferdPosition(PrevObject prevObject, BrirerixObjectModel targetObject)
        {
            var grid = LocationModule.Current.Grid;
            var models = getObjects(targetObject);

            var scores = new Dictionary<int, int>();
            if (models != null && models.Count > 0)
            {
                var base_zone = MapAreaInfoManager.GetMapZone("base");
                foreach (var model in models)
                {
                    //find positions around model
                    var positions = grid.GetNearestPositions(
                        new IntRectangle(new IntPoint(model.X, model.Y),
                            model.Info.GetSize(model.IsFlipped)),
                        targetObject.Info.GetWidth(targetObject.IsFlipped),
                        targetObject.Info.GetHeight(targetObject.IsFlipped),
                        targetObject.Info.BufferZoneSize,
                        targetObject.Info.MapLayer);

                    // Each spot around the previous object adds 10, and each spot around any other
                    // object adds 1. For example, a spot next to the previous object and to one
                    // other object scores 11.
                    int score = model.Uid == prevObject.Uid ? 10 : 1;

                    foreach (var p in positions)
                    {
                        if (!base_zone.ContainsPoint(p.X, p.Y))
                        {
                            continue;
                        }
                        // Packs a point into a single key, so that (12,34) becomes 120034.
                        // Splitting the key back into x and y holds for non-negative y below
                        // 10000.
                        int key = p.X * 10000 + p.Y;
                        if (!scores.ContainsKey(key))
                        {
                            scores[key] = score;
                        }
                        else
                        {
                            scores[key] += score;
                        }
                    }
                }

            }


            if (scores.Count > 0)
            {
                // The pair starts with value 0 and is replaced only by a strictly higher score. On
                // a tie, the first spot in the dictionary's enumeration order is kept, and because
                // every score is at least 1 some spot is always chosen.
                var pair = new KeyValuePair<int, int>();
                foreach (var item in scores)
                {
                    if (pair.Value < item.Value)
                    {
                        pair = item;
                    }
                }
                // Unpacks the key: 120034 / 10000 gives x 12, and 120034 % 10000 gives y 34.
                var v = pair.Key;
                int x = v / 10000;
                int y = v % 10000;
                return new IntPoint(x, y);
            }

            var bplus_zone = MapAreaInfoManager.GetMapZone("base_plus");
            
            // Reached when there were no related objects or none of their free spots lay in the
            // base zone.
            return bplus_zone != null? grid.findFreeDeployObjectPointInRects(targetObject.Info, bplus_zone.Rects, true): IntPoint.Zero;
        }
    } 
}
