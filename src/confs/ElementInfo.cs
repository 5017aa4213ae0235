/*
 * Element item config and its named cost tables. ElementCosts.parse reads a key and an item list
 * from XML, and addCost files the table under that key. GetCosts later returns per-entry cloned
 * copies of one table. Besides the tables, an element carries a diamond cost, a rate and a
 * uniqueness flag.
 */
using Brirerix.items;
using System.Collections.Generic;
using Glib.xml;
using Glib.utils;
using Brirerix.model.items;

namespace Brirerix.confs {
	public class ElementCosts {
		public const string DEFAULT_KEY = "default";
		public const string ORDER = "order";
		public const string BALANCER = "balancer";
		public const string STORAGE_SELL = "market";
		public const string MARKET_SELL = "market_sell";
		public const string DEN = "den";

		public string key;
		public List<ItemPoint> items;

		/// <summary>
		/// If the key attribute is missing, the table gets the key "default". The value attribute
		/// is turned into items by ItemUtils.fromStringToItems.
		/// </summary>
		virtual public void parse(XML xml,string id) {
			if (xml.HasAttribute("key")) 
            {
                key = xml.GetAttribute("key");
			} else 
            {
				key = DEFAULT_KEY;
			}
			this.items = ItemUtils.fromStringToItems(xml.GetAttribute("value"));
		}

		/// <summary>
		/// Builds a new list by calling cloneItem on each stored entry, so the returned list never
		/// shares the items list itself.
		/// </summary>
		virtual public List<ItemPoint> getItemsClose(){
			List<ItemPoint> result = new List<ItemPoint>();
			for(var i = 0;i<this.items.Count;i++) {
				result.Add(this.items[i].cloneItem());
			}
			return result;
		}
	}

	public class ElementInfo : ItemInfo
	{
		public float DiamondCost = 0;

		
		private bool _isUnique = false;
		private int _rate = 0;
		
		private Dictionary<string,ElementCosts> _costs = new Dictionary<string, ElementCosts>();

        /// <summary>
        /// Returns null when no table was added under key; otherwise it returns the getItemsClose
        /// result of that table.
        /// </summary>
        override public List<ItemPoint> GetCosts(string key)
        {
            return _costs.ContainsKey(key)
                ? this._costs.Get(key).getItemsClose()
                : null;
        }

        virtual public int rate{
			get{ return _rate;} 
			set{ _rate = value;}
		} 

		virtual public bool isUnique {
			get { return _isUnique;}
			set { _isUnique = value;}
		}

		/// <summary>
		/// Keyed by c.key, so a later table with the same key replaces the earlier one.
		/// </summary>
		virtual public void addCost(ElementCosts c) {
			this._costs[c.key] = c;
		}

		public override string GetTextBundleKey() { return "Element"; }

		/// <summary>
		/// Only the pair type 0 and id 1 yields DiamondCost; every other pair yields 0.
		/// </summary>
		virtual public float costIn(int type,int id) {
			if(type == 0 && id == 1) {
				return this.DiamondCost;
			}
			return 0;
		}
    }
}
