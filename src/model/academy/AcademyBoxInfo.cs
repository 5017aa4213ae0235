/*
 * Plain data holder with a list of integer Values and one integer Inc; it has no logic.
 */
using System.Collections.Generic;

namespace Brirerix.model.academy
{
	public class AcademyBoxInfo
	{
		public List<int> Values;
		public int Inc;
	}
}
