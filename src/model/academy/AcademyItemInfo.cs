/*
 * Holds an academy item's ids and cached numbers, and lazily builds one ItemPoint for it.
 */
using Brirerix.items;

namespace Brirerix.model.academy
{
	public class AcademyItemInfo 
	{
		public int Id;
		public int UpgradeId;
		public bool IsFree;

		public int CachedStartLevel;
		public int CachedBonusCount;

		ItemPoint _item;
		public ItemPoint ToItemPoint()
		{
			// The point is built on the first call and reused afterwards, so changing Id later
			// does not change the returned point.
			if (_item==null) {
				_item = new ItemPoint (5, Id, 0);
			}

			return _item;
		}
	}
}
