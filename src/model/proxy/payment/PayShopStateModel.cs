/*
 * Per-shop purchase state: bought counts by good id, and a lock built from named keys.
 */
using System.Collections.Generic;
using Glib.utils;
using Brirerix.gameObjs;
using UnityEngine;

namespace Brirerix.model.proxy.payment
{
    public class PayShopStateModel
    {
        private BooleanComposite _unlocked = new BooleanComposite(true);

        public int Uid;
        public int Timestamp;
        public Dictionary<int, PayBoughtItem> Bought;

        public bool HasBoughted()
        {
            return Bought != null && Bought.Count > 0;
        }

        public int BoughtCount(int goodId)
        {
            // Gives 0 when nothing has been bought or the good is absent.
            if (Bought == null || !Bought.ContainsKey(goodId)) return 0;
            return Bought.Get(goodId).Count;
        }

        public void AddBought(PayBoughtItem b)
        {
            if (Bought == null)
                Bought = new Dictionary<int, PayBoughtItem>();
            // A repeat purchase adds its Count to the stored item, which is changed in place; the
            // passed object is stored only on a good's first purchase, e.g. counts 2 then 3 leave
            // one entry with 5.
            if (Bought.ContainsKey(b.GoodId))
            {
                Bought.Get(b.GoodId).Count += b.Count;
            }
            else
            {
                Bought[b.GoodId] = b;
            }
        }

        public bool IsLocked
        {
            // Lock stores false under a key and Unlock removes only that key, so each lock key
            // must be cleared by its own Unlock.
            get { return _unlocked.Value == false; }
        }

        public void Lock(string key = "default")
        {
            _unlocked.SetValue(key, false);
        }

        public void Unlock(string key = "default")
        {
            _unlocked.RemoveKey(key);
        }
    }
}
