/*
 * Holds the current location and derives its type flags from it. With no Current, CurrentType is
 * null, both flags are false and LocationGid is -1.
 */
namespace Brirerix.locations
{
    public class LocationModule : ILocationModule
    {
        public LocationCache UserCachedData {get; } = new LocationCache();

        public MapData InitialUserLocationData { get; set; }

        public ILocation Current { get; set; }

        public string CurrentType { get { return Current?.LocationType; } }

        public bool IsUser { get { return CurrentType == "USER"; } }

        public bool IsFriend { get { return CurrentType == "FRIEND"; } }

        public int LocationGid { get { return Current?.PlayerGid ?? -1; } }

    }
}
