/*
 * Server calls shared by placed game objects: moving to a node, flipping, selling, changing the
 * view index, modifying, and moving objects between the store and the farm. Move, Flip, Sell,
 * ChangeViewIndex and ObjectsToStore return void, so they give no reply.
 */
using System.Collections.Generic;
using Brirerix.model.deploy;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
    public interface INetBridge_GameObjectUtils : INetBridge
    {
        void                          Move                (int uid, int node, bool isService, int id);
        void                          Flip                (int uid);
        void                          Sell                (int uid);
        void                          ChangeViewIndex     (int uid, int viewIndex);
        Promise<bool, int, int>       Modify              (int uid);
        Promise<int>                  FromStoreToFarm     (int farmUid, int       strId);
        Promise<int, int>             ModifyCatalyst      (int uid);
        void                          ObjectsToStore      (int type,      List<int> uids);
        /// <summary>
        /// Places an object from the store at a list of deploy positions and yields a list of uint
        /// values.
        /// </summary>
        Promise<List<uint>> ObjFromStore(int objectId, List<DeployPosition> positions);
    }
}
