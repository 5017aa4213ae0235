/*
 * Data for one academy level: its number, the star threshold AcademyUtils compares against, and
 * two award lists.
 */
using System.Collections.Generic;
using Brirerix.items;

namespace Brirerix.model.academy
{
	public class AcademyLevelInfo
	{
		public int Level;
		public int Stars;
		
		public List<ItemPoint> Awards;

		public List<ItemPoint> ViewAwards;
	}
}
