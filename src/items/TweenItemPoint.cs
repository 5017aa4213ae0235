/*
 * Pairs an item point with current and target counts, plus a signal.
 */
namespace Brirerix.items
{
	public class TweenItemPoint
	{
		public ItemPoint item;
		public int current_count;
		public int target_count;
		public org.osflash.signals.Signal updateSgn;

		public TweenItemPoint ()
		{
		}
	}
}
