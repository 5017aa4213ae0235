/*
 * Validate entry with threshold pairs read from the borders attribute, each written as x/y.
 */
using System.Collections.Generic;

namespace Brirerix.modules.metaBots.data
{
	public class MetaBotValidatorInfo_Craft : MetaBotValidatorInfo_Base {

		public List<IntPoint>             _borders = new List<IntPoint>();

		public override void parse(global::Glib.xml.XML xml) {
			base.parse(xml);

			var borders = xml.GetAttributeStringList("borders", ',');
			foreach(var item in borders) {
				var p = item.Split('/');
				var x = int.Parse(p[0]);
				var y = int.Parse(p[1]);
				_borders.Add(new IntPoint(x, y));
			}
		}

		/// <summary>
		/// Returns the Y of the last border whose X is at most the count, stopping at the first
		/// larger X, so borders must be listed by ascending X; returns 0 when none fit. Example:
		/// 1/0,3/1,5/2 with 4 crafts gives 1.
		/// </summary>
		public virtual int getLimit(int craftingCount) {
			var y = 0;
			foreach(var border in _borders) {
				var x = border.X;
				if(x > craftingCount) break;
				y = border.Y;
			}
			return y;
		}
	}
}
