/*
 * String constants naming bubble states, kept in one place so every use of a name has the same
 * spelling.
 */
namespace Brirerix.gui.controls.bubble
{
    public class BubbleStateNames
    {
		public const string NoHeroes = "NoHeroes";

		public const string NoHeroesImage = "NoHeroesImage";

		public const string OneHero = "OneHero";

		public const string OneHeroBlackHole = "OneHeroBlackHole";

		public const string OneHeroBlackHoleFace = "OneHeroBlackHoleFace";

		public const string OneHeroImage = "OneHeroImage";

		public const string TwoHeroes = "TwoHeroes";
    }
}
