/*
 * Good sold through Google apps, with its store product id and prices in a float map keyed by
 * string.
 */
using System.Collections.Generic;
using Glib.utils;

namespace Brirerix.model.proxy.payment
{
    public class PayGoodInfoGoogle : PayGoodInfoBase
    {
        public const string DEFAULT_KEY = "def";
        public const string DEFAULT_CURRENCY_COST = "USD";

        private string _googleId;

        private readonly Dictionary<string, float> _costs = new Dictionary<string, float>();

        public Dictionary<string, float> Costs
        {
            get { return _costs; }
        }

        public string GoogleId
        {
            get { return _googleId; }
            set { _googleId = value; }
        }

        public virtual float GetCost(string key = DEFAULT_KEY)
        {
            // Without an argument this reads the "def" entry; call HasCost first, since a missing
            // key is resolved by the Get helper.
            return (float) _costs.Get(key);
        }

        public virtual bool HasCost(string key)
        {
            return _costs.ContainsKey(key);
        }
    }
}
