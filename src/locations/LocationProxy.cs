/*
 * Indexes object models by integer key and selects them by the key of their main module id.
 */
using System.Collections.Generic;
using Brirerix.objects;

namespace Brirerix.locations
{
    public class LocationProxy
    {
        public readonly Dictionary<int, BrirerixObjectModel> Objects = new Dictionary<int, BrirerixObjectModel>();

        public List<BrirerixObjectModel> GetObjectsByType(string id)
        {
            var result = new List<BrirerixObjectModel>();
            foreach (var kvp in Objects.Values)
            {
                // Null values can sit in the dictionary and are skipped here.
                if(kvp == null)
                    continue;

                // The match uses string equality. Every matching model is returned, and the list
                // is empty when none match.
                if (kvp.Info.MainModuleInfo.ModuleId.key == id)
                    result.Add(kvp);
            }

            return result;
        }
    }

}
