/*
 * Stores int-to-int mappings in separate tables, one per type string such as the listed constants.
 * set writes forward entries, and get reads them forward or backward; a table is created empty the
 * first time its type is used. Lookups that find nothing return -1.
 */
using Brirerix.items;
using System.Collections.Generic;

namespace Brirerix.confs {
	public class InfoMapping {
		public static string MAP_OBJECT_OBJECT = "o2o";
		public static string MAP_ELEMENT_OBJECT = "e2o";
		public static string MAP_ELEMENT_RECIPE = "e2rc";
		public static string MAP_MOD_OBJECT = "m2o";
		public static string MAP_RECIPE_OBJECT = "r2o";

		private Dictionary<string,Dictionary<int,int>> _map = new Dictionary<string, Dictionary<int, int>>();


		virtual public void set(string type, int keyId, int valueId) {
			Dictionary<int,int> map = this._getMapByType(type);
            map[keyId] = valueId;
		}

		/// <summary>
		/// A reverse lookup scans every entry and returns the first key, in enumeration order,
		/// whose value equals keyId. Example: after set(t,3,7), get(t,7,true) returns 3, and
		/// get(t,3) returns 7.
		/// </summary>
		virtual public int get(string type, int keyId, bool reverse) {
			Dictionary<int, int> map = this._getMapByType(type);
			if (reverse) {
				foreach (int k in  map.Keys) {
					if (map[k] == keyId) {
						return k;
					}
				}
				return -1;
			}
			if(map.ContainsKey(keyId)) {
				return map[keyId];
			}
			
			return -1;
		}

		public int get(string type, int keyId) {
            return this.get(type, keyId, false);
		}

		/// <summary>
		/// Even a read on an unknown type stores a new empty table, so a later set on that type
		/// writes into the same instance.
		/// </summary>
		Dictionary<int, int> _getMapByType(string type) {
			if(_map.ContainsKey(type)) {
				return this._map[type];
			}

			Dictionary<int,int> r = new Dictionary<int, int>();
			this._map[type] = r;
			return r;
		}
    }

}
