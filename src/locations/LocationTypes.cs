/*
 * String constants naming the two location kinds, user and friend.
 */
namespace Brirerix.locations
{
    public class LocationTypes
    {
        public const string USER = "USER";
        public const string FRIEND = "FRIEND";
    }
}
