/*
 * Store listing for one Google product: id, cost, description and currency. All are kept as
 * strings behind plain properties, with no checks or conversion, and are read back exactly as set.
 */
using Brirerix.model.orders;
using UnityEngine;

namespace Brirerix.model.proxy.payment
{
    public class PayGoogleStoreItemInfo
    {
        private string _googleId;
        private string _itemCost;
        private string _itemDescription;
        private string _itemCurrency;

        public string GoogleId
        {
            get { return _googleId; }
            set { _googleId = value; }
        }
        public string ItemCost
        {
            get { return _itemCost; }
            set { _itemCost = value; }
        }
        public string ItemDescription
        {
            get { return _itemDescription; }
            set { _itemDescription = value; }
        }
        public string ItemCurrency
        {
            get { return _itemCurrency; }
            set { _itemCurrency = value; }
        }
    }
}
