/*
 * Same border lookup keyed on the total craft count; reports full queues when the completed count
 * exceeds that threshold.
 */
namespace Brirerix.modules.metaBots.data
{
	public class MetaBotValidatorInfo_CraftFullQueue : MetaBotValidatorInfo_Craft {

		public virtual bool isFullQueues(int craftingCount, int totalCrafts) {
			var y = 0;
			foreach(var border in _borders) {
				var x = border.X;
				if(x > totalCrafts) break;
				y = border.Y;
			}
			return craftingCount > y;
		}
	}
}
