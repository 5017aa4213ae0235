/*
 * Group of item configs keyed by UniqId, created through factoryMethod with a fixed id. register
 * adds or replaces entries. The group can be read back as configs, as ItemPoints, or as the ids of
 * items with Type 1, all in dictionary enumeration order.
 */
using Brirerix.items;
using System.Collections.Generic;
using Brirerix.model.items;

namespace Brirerix.confs {
	public class GroupInfo {

		private int _id = 0;
		private Dictionary<string,ItemInfo> _items = new Dictionary<string, ItemInfo>();

		virtual public Dictionary<string,ItemInfo> items {
			get { return this._items; }
		}

		virtual public int id {
			get { return this._id;}
		}

		/// <summary>
		/// The id has no setter, so it can only be set here.
		/// </summary>
		static public GroupInfo factoryMethod(int id) {
			GroupInfo g = new GroupInfo();
			g._id = id;
			return g;
		}
		
		virtual public void register(ItemInfo item) {
            // Registering a second item with the same UniqId overwrites the first one.
            this._items[item.UniqId] = item;
		}

		/// <summary>
		/// Uses the dictionary indexer, so an unknown uniqId throws KeyNotFoundException instead of
		/// returning null.
		/// </summary>
		virtual public ItemInfo getItem(string uniqId) {
			return this._items[uniqId];
		}
		
		virtual public List<ItemInfo> toList() {
			List<ItemInfo> result = new List<ItemInfo>();
			foreach (ItemInfo item in this._items.Values) {
				result.Add(item);
			}
			return result;
		}

		virtual public List<ItemPoint> toItemList() {
			List<ItemPoint> result = new List<ItemPoint>();
			foreach (ItemInfo i in this._items.Values) {
				result.Add(i.ToItemPoint());
			}
			return result;
		}

		/// <summary>
		/// Collects only the Id of entries whose Type equals 1; all other entries are skipped.
		/// </summary>
		virtual public List<int> toGameObjectList() {
			List<int> result = new List<int>();
			foreach (ItemInfo i in this._items.Values) {
				if(i.Type == 1) {
					result.Add(i.Id);
				}
			}
			return result;
		}
	}
}
