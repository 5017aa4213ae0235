/*
 * Answers access questions for items by looking up their ItemAccessInfo through the injected
 * IItemInfoProvider. Every overload ends in GetItemAccess, using either a uniq id or one built
 * from id and type. If no access info exists, the item is open, its level is -1 and it has no
 * conditions.
 */
using Brirerix.items;
using Brirerix.conditions;
using Brirerix.model.provider;

namespace Brirerix.confs {
	public class ItemAccessProvider {

        /// <summary>
        /// Set by injection; all lookups below need it.
        /// </summary>
        [Mivotix.Di.Inject] public IItemInfoProvider ItemInfoProvider;

		public ItemAccessInfo getAccessInfo(string itemUid) {
            return this.ItemInfoProvider.GetItemAccess(itemUid);
		}
		
		public ItemAccessInfo getAccessInfo(ItemPoint item) {
			if(item == null) {
				return null;
			}
			// Turns the ItemPoint into its id and type, then uses the overload that builds the
			// uniq id.
			return getAccessInfo(item.id,item.type);
		}
		
        public ItemAccessInfo getAccessInfo(int itemId, int itemType = 0) {
            // ItemUtils.buildUniqId makes the key; itemType defaults to 0.
            return this.ItemInfoProvider.GetItemAccess(ItemUtils.buildUniqId(itemId,itemType));
		}
		
		/// <summary>
		/// Returns true for a null item or an item without access info; otherwise the condition
		/// group for key decides.
		/// </summary>
		public bool IsAccess(ItemPoint item, string key = ItemAccessInfo.BASE) {
			ItemAccessInfo info = this.getAccessInfo(item);
			return info == null || info.isAccept(key);
		}
		
        public bool IsAccess(int itemId, int itemType = 0, string key = ItemAccessInfo.BASE) {
			ItemAccessInfo info = this.getAccessInfo(itemId, itemType);
			return info == null || info.isAccept(key);
		}

        public int GetLevel(int itemId, int itemType = 0) {
			ItemAccessInfo info = this.getAccessInfo(itemId, itemType);
            // Returns -1 as the "no access info" marker, so it can't be mixed up with a real
            // StartLevel.
            return info != null ? info.StartLevel : -1;
		}

		public int GetLevel(ItemPoint item) {
            return this.GetLevel(item.id, item.type);
		}

        public ConditionsGroup GetConditions(int itemId, int itemType = 0, string key = ItemAccessInfo.BASE) {
			ItemAccessInfo info = this.getAccessInfo(itemId, itemType);
			// Returns null when there is no access info, and also when there is no group for key.
			return info != null ? info.getCondition(key) : null;
		}

		public ConditionsGroup GetConditions(ItemPoint item, string key = ItemAccessInfo.BASE) {
			ItemAccessInfo info = this.getAccessInfo(item);
			return info != null ? info.getCondition(key) : null;
		}
	}
}
