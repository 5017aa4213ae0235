using Xunit;

namespace Brirerix.Tests
{
	// Issue 19: the program starts to its main screen and lives its life cycle.
	[Collection("Program")]
	public class StartTests
	{
		readonly ProgramFixture _program;
		public StartTests(ProgramFixture program) { _program = program; }

		[Fact]
		public void A1_TheStartEndsOnTheMainScreenWithTheWorldAndThePlayersCounts()
		{
			string screen = _program.Screen();
			Assert.DoesNotContain("Preloader/", screen);
			Assert.Contains("MenuMain2(Clone)/TxtLevel: 1", screen);
			Assert.Contains("CoinsShopBar/Text: 200", screen);
			Assert.Contains("DiamondsShopBar/Text: 20", screen);
			Assert.Contains("map obj_field(Clone) cell 136,132 FieldMediator", screen);
		}
	}
}
