/*
 * Stores anons models by id and a map from object ids to anons ids, and resolves an object id to
 * its model through that map.
 */
using System.Collections.Generic;
using Glib.utils;
using Brirerix.model.proxy.anons;

namespace Brirerix.model.proxy {
    public class UtilsProxy
    {
        public Dictionary<int, AnonsModel> Anons = new Dictionary<int, AnonsModel>();

        public Dictionary<int, int>        AnonsObjectLinks = new Dictionary<int, int>();
        
        public AnonsModel GetAnons(int id)
        {
            return Anons.Get(id);
        }
        
        public int GetAnonsIdByBrirerixObjectId(int objectId){
			if (AnonsObjectLinks.ContainsKey(objectId)){
				return AnonsObjectLinks[objectId];
			}
			// -1 means the object id has no linked anons.
			return -1;
        }

        public AnonsModel GetAnonsByBrirerixObjectId(int objectId)
        {
            // For an unlinked object, this looks up anons id -1.
            return GetAnons(GetAnonsIdByBrirerixObjectId(objectId));
        }
    }
}
