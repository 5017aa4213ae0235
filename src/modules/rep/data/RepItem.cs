/*
 * Links an item id to its group id and upgrade-chain id.
 */
namespace Brirerix.modules.rep.data {
    public class RepItem {
        public int groupId;
        public int itemId;
        public int upgrade ;
    }
}
