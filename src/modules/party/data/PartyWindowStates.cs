/*
 * Named constants for window states: NORMAL is 0 and SELECT is 1.
 */
namespace Brirerix.modules.party.data
{
    public class PartyWindowStates
    {
        public const int NORMAL = 0;

        public const int SELECT = 1;
    }
}
