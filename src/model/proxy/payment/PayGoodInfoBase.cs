/*
 * Common data for a shop good of any payment type: ids, granted items, display links, conditions
 * and sale labels.
 */
using System.Collections.Generic;
using Brirerix.conditions;
using Brirerix.gui.utils;
using Brirerix.items;

namespace Brirerix.model.proxy.payment
{
    public class PayGoodInfoBase
    {
        public int Id;
        public int Type;
        public int PaymentId;
        public List<ItemPoint> Goods;
        public string Icon;
        public string MessageLink;
        public ConditionsGroup Conditions;
        public int LabelSalePercent;
        public int LabelSaleN;

        public virtual ItemPoint FirstItem
        {
            // Null when Goods is null or empty, in which case FirstCount returns 0.
            get { return this.Goods != null && this.Goods.Count > 0 ? this.Goods[0] : null; }
        }

        public virtual int FirstCount
        {
            get
            {
                var itemPoint = this.FirstItem;
                return itemPoint != null ? itemPoint.count : 0;
            }
        }
    }
}
