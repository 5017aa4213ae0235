/*
 * Type tags that form the part of a position key before the colon and select the placement
 * strategy.
 */
namespace Brirerix.modules.purgatory.model {
	public class PurgatoryTypes {
		public const string RANDOM = "rand";
		public const string XY     = "xy";
		public const string NODE   = "node";
		public const string RECT   = "rect";
		public const string AREA   = "area";
	}

}
