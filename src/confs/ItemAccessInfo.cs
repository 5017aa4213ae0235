/*
 * Access rules for one item: named condition groups, with BASE and FULL as keys, plus a target, a
 * limit and a start level.
 */
using System.Collections.Generic;
using Glib.utils;
using Brirerix.conditions;

namespace Brirerix.confs {
	public class ItemAccessInfo {
		public const string BASE = "base";
		public const string FULL = "full";

		public Dictionary<string,ConditionsGroup> conditions = new Dictionary<string, ConditionsGroup>();
		public string Target;
		/// <summary>
		/// Defaults to int.MaxValue when no limit is set.
		/// </summary>
		public int Limit = int.MaxValue;
		public int StartLevel = 0;

		/// <summary>
		/// A null condition group for key counts as accepted.
		/// </summary>
		virtual public bool isAccept(string key = BASE) {
			ConditionsGroup c = this.getCondition(key);
			return c == null || c.isTrue;
		}

		virtual public ConditionsGroup getCondition(string key = BASE) {
			return this.conditions.Get(key);
		}
	}
}
