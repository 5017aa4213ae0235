/*
 * String identifiers for the decor kinds: simple, interactive, fence and road.
 */
namespace Brirerix.gameObjs.decor
{
	public class DecorTypes
	{
		public const string SIMPLE = "simple";
		public const string INTERACTIVE = "interactive";
		public const string FENCE = "fence";
		public const string ROAD = "road";
	}
}
