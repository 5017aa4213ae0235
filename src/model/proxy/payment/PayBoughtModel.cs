/*
 * Purchase record whose BoughtUid packs payment and good ids.
 */
using System.Collections.Generic;
using Brirerix.items;

namespace Brirerix.model.proxy.payment
{
	public class PayBoughtModel
	{
		public int BoughtUid;
		public List<ItemPoint> Items;

		/// <summary>
		/// Decoded through PayUtils: 704 gives payment 7 and good 3.
		/// </summary>
		public int PayUid
		{
			get { return PayUtils.PayUidFromBoughtUid(this.BoughtUid); }
		}

		public int GoodId
		{
			get { return PayUtils.GoodIdFromUid(this.BoughtUid); }
		}
	}
}
