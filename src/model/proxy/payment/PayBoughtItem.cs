/*
 * Purchase count of one good, with a debug string.
 */
namespace Brirerix.model.proxy.payment
{
	public class PayBoughtItem
	{
		public int GoodId;
		public int Count;
		public override string ToString ()
		{
			return "GoodId=" + GoodId + " Count=" + Count;
		}
	}
}
