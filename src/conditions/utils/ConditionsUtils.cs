/*
 * Helps explain why a ConditionsGroup fails. Failing handlers are ranked level first, then
 * reputation, then the rest, and the top one picks a localized text or a level number. A shared
 * Sorter caches a cost per key for that ranking.
 */
using System;
using System.Collections.Generic;

using Brirerix.model.proxy.localizeText;

namespace Brirerix.conditions.utils
{
	public class ConditionsUtils
	{
		private static TextData _defaultTxtView;

		public ConditionsUtils ()
		{
		}

		/// <summary>
		/// Keeps the order of c and drops each handler whose key appears in except.
		/// </summary>
		public static List<BaseCondition> get_conditions_except(List<BaseCondition> c, string[] except) 
		{
			List<BaseCondition> res = new List<BaseCondition> ();
			for (int i=0; i<c.Count; i++) 
			{
				BaseCondition bc = c [i];
				if (Array.IndexOf (except, bc.key) < 0) 
				{
					res.Add (bc);
				}
			}

			return res;
		}

		/// <summary>
		/// A null or satisfied group gives null. Otherwise the failing handlers are sorted in
		/// place, and the first level or reputation one produces a text with its minimum as
		/// "value". If neither appears, the shared default text is returned.
		/// </summary>
		public static TextData GetConditionsTextView(ConditionsGroup conditions)
		{
			if (conditions == null) return null;
			if (conditions.isTrue) return null;

			List<BaseCondition> ll = conditions.declineConditions;
			if (ll == null || ll.Count == 0) return null;

			if (_sorter == null) _sorter = new Sorter ();
			ll.Sort(_sorter);

			foreach (BaseCondition c in ll)
			{
				switch (c.key)
				{
				case ConditionsFactory.LEVEL: 		return GetLevelTxtView	((c as _Cond_Level).getMinLevel());
				case ConditionsFactory.REPUTATION:
					TextData view = new TextData{TextLink = "Conditions.Reputation"};
					view.SetInParam("value", (c as _Cond_Reputation).getMin());
					return view;
				}
			}

			return GetDefaultView();
		}

		/// <summary>
		/// Uses the same ranking as GetConditionsTextView and returns the failing level condition's
		/// minimum. It returns -1 when the group is null, holds, or fails on no level condition.
		/// </summary>
		public static int GetLevel(ConditionsGroup conditions)
		{
			if (conditions == null) return -1;
			if (conditions.isTrue) return -1;
			
			List<BaseCondition> ll = conditions.declineConditions;
			if (ll == null || ll.Count == 0) return -1;
			
			if (_sorter == null) _sorter = new Sorter ();
			ll.Sort(_sorter);
			
			foreach (BaseCondition c in ll)
			{
				switch (c.key)
				{
				case ConditionsFactory.LEVEL: 		return (c as _Cond_Level).getMinLevel();
				}
			}
			
			return -1;
		}

		public static TextData GetLevelTxtView(int level)
		{
			TextData view = new TextData{TextLink = "Conditions.Level"};
			view.SetInParam("value", level);
			
			return view;
		}

		/// <summary>
		/// Created once, and the same instance is returned to every caller, so any change to it
		/// shows everywhere.
		/// </summary>
		public static TextData GetDefaultView()
		{
			if (_defaultTxtView == null)
				_defaultTxtView = new TextData{TextLink = "Conditions.Default"};
			
			return _defaultTxtView;
		}

		#region sorter

		private static Sorter _sorter = null;
		private class Sorter: IComparer<BaseCondition>
		{
			private Dictionary<string, int> _costs = new Dictionary<string, int>{};

			public Sorter()
			{
			}
			
			/// <summary>
			/// Higher cost sorts first, so level (1000000) comes before reputation (100000), which
			/// comes before others (10000). The subtraction cannot overflow with these values.
			/// </summary>
			public int Compare(BaseCondition x, BaseCondition y) 
			{
				return getCost(y)-getCost(x);
			}
			
			private int getCost(BaseCondition x)
			{
				// Costs are worked out on first use of a key and cached.
				if (!_costs.ContainsKey(x.key))
				{
					int cost = 0;

					switch (x.key)
					{
					case ConditionsFactory.LEVEL: 		cost = 1000000; break;
					case ConditionsFactory.REPUTATION: 	cost = 100000; break;
					default: 							cost = 10000; break;
					}

					_costs[x.key] = cost;
				}

				return _costs[x.key];
			}
		}
		
		#endregion
	}
}
