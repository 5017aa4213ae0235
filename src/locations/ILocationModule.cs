/*
 * Declares the current location and its type, user and friend flags, a location gid, initial user
 * map data and a user location cache.
 */
using Brirerix.modules;

namespace Brirerix.locations
{

    public interface ILocationModule
    {
        MapData InitialUserLocationData { get; set; }

        ILocation Current { get; set; }
        string CurrentType { get; }

        bool IsUser { get; }
        bool IsFriend { get; }

        int LocationGid { get; }

        LocationCache UserCachedData { get;  }
    }
}
