/*
 * Declares a location: a player gid with a string type, user and friend flags, a game grid with an
 * A* path finder, the object models placed in it and the mediators registered for them. Objects
 * are queried by id, uid, group, type or predicate. The generic GetObjects can fill a list the
 * caller supplies.
 */
using System.Collections.Generic;
using Glib.pathFinder;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;

namespace Brirerix.locations
{
    public interface ILocation
    {
        string LocationType { set; get; }
        int PlayerGid { set; get; }
        bool IsUser { get; }
        bool IsFriend { get; }
        int ObjectsCount { get; }
        List<BrirerixObjectModel> Objects { get; }
        bool IsActual(int playerGid, string locationType);
        GameGrid Grid { get; set; }
        AStarPathFinder PathFinder { get; }

        void RegisterMediator(BrirerixObjectMediator mediator);
        BrirerixObjectMediator RemoveMediator(int objectUid);
        /// <summary>
        /// GetMediator looks up by object uid and GetMediatorById by object id; GetObjectsById
        /// returning a list shows that ids can repeat where uids are lookup keys.
        /// </summary>
        BrirerixObjectMediator GetMediator(int objectUid);
        BrirerixObjectMediator GetMediatorById(int objectId);
        IEnumerable<BrirerixObjectMediator> Mediators { get; }

        void AddObject(BrirerixObjectModel obj);
        void RemoveObject(BrirerixObjectModel obj);

        bool ContainsObject(BrirerixObjectModel obj);

        /// <summary>
        /// testFunc is optional here, while FindObject, GetObjects, GetObject and GetObjectsCount
        /// require it.
        /// </summary>
        BrirerixObjectModel GetObjectById(int id, System.Func<BrirerixObjectModel, bool> testFunc = null);
        List<BrirerixObjectModel> GetObjectsByGroup(int groupId);
        List<BrirerixObjectModel> GetObjectsById(int id);
        BrirerixObjectModel GetObjectByType(string id);
        List<BrirerixObjectModel> GetObjectsByType(string id);
        int GetObjectCountById(int id);
        BrirerixObjectModel FindObject(System.Func<BrirerixObjectModel, bool> testFunc);
        List<BrirerixObjectModel> GetObjects(System.Func<BrirerixObjectModel, bool> testFunc);
        /// <summary>
        /// result is optional, and the type argument limits the returned models to
        /// BrirerixObjectModel subtypes.
        /// </summary>
        List<T> GetObjects<T>(List<T> result = null) where T : BrirerixObjectModel;
        BrirerixObjectModel GetObject(System.Func<BrirerixObjectModel, bool> testFunc);
        int GetObjectsCount(System.Func<BrirerixObjectModel, bool> testFunc);
        BrirerixObjectModel GetObjectByUid(int uid);
        void RemoveAllObjects();
    }
}
