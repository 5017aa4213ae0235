/*
 * Describes one shop: keys and ids, goods, sale behaviors, group tags and display links. Lookups
 * scan the lists linearly and return the first match or null.
 */
using System;
using System.Collections.Generic;
using Brirerix.model.saleBeh;

namespace Brirerix.model.proxy.payment
{
    public class PayShopInfo
    {
        public string Key;
        public int LocalId;
        /// <summary>
        /// Stays -1 until set.
        /// </summary>
        public int Uid = -1;
        public List<PayGoodInfoBase> Goods = new List<PayGoodInfoBase>();
        public List<SaleBehInfoBase> Behaviors = new List<SaleBehInfoBase>();
        public List<string> Groups;
        public string StoreType;
        public string Window;
        public string TitleLink;
        public string BrendLink;
        public string BrendClass;
        public string Icon;
        public string PreviewIcon;

        public virtual PayGoodInfoBase FirstGood
        {
            get { return Goods.Count > 0 ? Goods[0] : null; }
        }

        public virtual PayGoodInfoBase GetGood(int goodId, bool strong = false)
        {
            foreach (var g in Goods)
            {
                if (g.Id == goodId)
                    return g;
            }
            // With strong set, a missing good throws instead of returning null.
            if (strong)
                throw new ArgumentException("Unknown goodId! GoodId=" + goodId);
            return null;
        }

        public virtual bool HasGroup(string s)
        {
            // Groups has no initializer, unlike Goods and Behaviors, so it may be null and then
            // matches nothing.
            if (Groups == null) return false;
            if (Groups.IndexOf(s) >= 0) return true;
            return false;
        }

        public virtual bool HasAnyGroup(List<string> g)
        {
            if (Groups == null) return false;
            // True on the first listed group that is present; an empty g gives false.
            for (int i = 0; i < g.Count; i++)
            {
                if (Groups.IndexOf(g[i]) >= 0) return true;
            }
            return false;
        }

        public virtual SaleBehInfoBase GetBehavior(string type)
        {
            for (int i = 0; i < Behaviors.Count; i++)
            {
                var b = Behaviors[i];
                // Types compare by string equality, and the first behavior of a type wins.
                if (b.Type == type) return b;
            }
            return null;
        }
    }
}
