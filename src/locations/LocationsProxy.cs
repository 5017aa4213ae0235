/*
 * Keeps one LocationProxy for each user id, created on first request, and answers lookups of
 * objects by type through that user's proxy.
 */
using System.Collections.Generic;
using Glib.utils;
using Brirerix.objects;

namespace Brirerix.locations
{
    public class LocationsProxy
    {
        public readonly Dictionary<int, LocationProxy> Locations = new Dictionary<int, LocationProxy>();

        /// <summary>
        /// An unknown user id first gets a fresh empty LocationProxy stored under it, so the lookup
        /// below finds an entry and later calls for that id share the same instance.
        /// </summary>
        public LocationProxy GetLocationData(int user)
        {
            if (!Locations.ContainsKey(user))
            {
                Locations[user] = new LocationProxy();
            }

            return Locations.Get(user);
        }

        public List<BrirerixObjectModel> GetObjectsByType(int user, string type)
        {
            LocationProxy location = GetLocationData(user);
            return location?.GetObjectsByType(type);
        }
    }
}
