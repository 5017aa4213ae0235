/*
 * Good sold on social platforms, with two float price maps, current and old, keyed by string;
 * DEFAULT holds the "def" key.
 */
using System.Collections.Generic;
using Glib.utils;

namespace Brirerix.model.proxy.payment {
    public class PayGoodInfoSocial : PayGoodInfoBase {
        public static string DEFAULT = "def";

        private readonly Dictionary<string, float> _costs = new Dictionary<string, float>();
        private readonly Dictionary<string, float> _old_costs = new Dictionary<string, float>();

        public Dictionary<string, float> Costs
        {
            get { return _costs; }
        }
        public Dictionary<string, float> OldCosts
        {
            get { return _old_costs; }
        }

        /// <summary>
        /// Unlike the Google variant there is no default key, so callers pass one, and HasCost
        /// tells whether it exists.
        /// </summary>
        public virtual float GetCost(string key)
        {
            return (float)_costs.Get(key);
        }
        public virtual bool HasCost(string key)
        {
            return _costs.ContainsKey(key);
        }
    
        public virtual float GetOldCost(string key)
        {
            // Old prices are kept apart from current ones, so a key can have one without the
            // other.
            return (float)_old_costs.Get(key);
        }
        public virtual bool HasOldCost(string key)
        {
            return _old_costs.ContainsKey(key);
        }
    }
}
