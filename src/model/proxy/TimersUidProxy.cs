/*
 * Hands out timer uids in increasing order, starting at 43.
 */
namespace Brirerix.model.proxy {
    public class TimersUidProxy
    {
        public int NextUid = 43;

        public int NextUidInc()
        {
            NextUid++;
            // Returns the value from before the increment: 43 first, then 44.
            return NextUid - 1;
        }
    }
}
