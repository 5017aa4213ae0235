/*
 * Store of useable items, filled by init from a list, counted by id, and extended one item at a
 * time.
 */
using System.Collections.Generic;
using Brirerix.items;

namespace Brirerix.modules.resource
{
	public interface IUsableManager
	{
		void init(List<ItemPoint> useable);

		int getUseableCount(int id);

		void addToUseable(ItemPoint item);
	}
}
