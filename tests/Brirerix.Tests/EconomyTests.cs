using System.Linq;
using Xunit;

namespace Brirerix.Tests
{
	// Issue 22: shop, storage, resources and NER, payments, from the main screen.
	[Collection("Program")]
	public class EconomyTests
	{
		readonly ProgramFixture _program;
		public EconomyTests(ProgramFixture program) { _program = program; }

		string Do(params string[] lines)
		{
			foreach (string l in lines) _program.Run(l);
			return _program.Screen();
		}

		int Count(int id) => _program.Resource(id);

		int Bar(string name) => int.Parse(System.Text.RegularExpressions.Regex.Match(_program.Screen(), name + @"ShopBar/Text: (\d+)").Groups[1].Value);

		int Objects(int id) => _program.State().GetProperty("objects").EnumerateArray().Count(o => o.GetProperty("id").GetInt32() == id);

		[Fact]
		public void E1_ShopBuysAFieldInMoveModeAndTooFewCoinsOpenTheAlarm()
		{
			int coins = Count(2), fields = Objects(3), bar = Bar("Coins");
			string screen = Do("click BtnShop", "wait 1", "click PrefabTabsMenu(Clone)/Content/defaultItem(Clone)=Buildings", "wait 1");
			Assert.Contains("WindowShop(Clone)/Title: Buildings", screen);
			Assert.Contains("PrefabNormal(Clone)/TxtName: Field", screen);
			screen = Do("click PrefabGoodsMenu(Clone)/Content/defaultItem(Clone)=Field", "wait 1");
			Assert.Contains("WindowMapEditor(Clone)/BuyButton/Cost/defaultItem(Clone)/TxtCount: 25", screen);
			screen = Do("click BuyButton/Btn", "wait 1");
			Assert.Equal(fields + 1, Objects(3));
			Assert.Equal(coins - 25, Count(2));
			// the bar shows the counts less the drops still in flight
			Assert.Equal(bar - 25, Bar("Coins"));
			// a fourth field costs 250: more than the player holds (unless the debug window gave coins)
			if (Count(2) >= 250) return;
			screen = Do("click BtnShop", "wait 1", "click PrefabTabsMenu(Clone)/Content/defaultItem(Clone)=Buildings", "wait 1",
				"click PrefabGoodsMenu(Clone)/Content/defaultItem(Clone)=Field", "wait 1");
			Assert.Contains("WindowAlarm(Clone)/Header: Coins", _program.WaitFor("WindowAlarm(Clone)/Header: Coins", 2));
			Assert.Equal(fields + 1, Objects(3));
			screen = Do("click WindowAlarm(Clone)/Cancel", "wait 1");
			Assert.DoesNotContain("WindowAlarm", screen);
		}

		[Fact]
		public void E2_E7_StorageSellsAnItemWhoseCoinsFlyToTheirCounter()
		{
			// drops of earlier tests still in flight would land in the bar during this one
			for (int i = 0; i < 20 && _program.Screen().Contains("RootUI/drop/"); i++) _program.Run("wait 0.25");
			int bar = Bar("Coins");
			string screen = Do("tap obj_barn(Clone)", "wait 1");
			Assert.Contains("WindowStorage(Clone)/TxtName: Barn", screen);
			Assert.Matches(@"WindowStorage\(Clone\)/TxtCount: \d+/\d+", screen);
			int coins = Count(2), wheat = Count(20);
			screen = Do("click ItemsCompScrollList/defaultItem(Clone)=" + wheat, "wait 1");
			Assert.Contains("WindowSeller(Clone)/TxtName: Wheat", screen);
			screen = Do("click BtnSell/Btn", "wait 1");
			Assert.DoesNotContain("WindowSeller", screen);
			// elementConfig: wheat sells for 2 coins a piece
			int sold = wheat - Count(20);
			Assert.True(sold > 0);
			Assert.Equal(coins + 2 * sold, Count(2));
			// the coins' drop flies once the window is closed, and the bar counts them as it lands
			screen = Do("click WindowStorage(Clone)/BtnClose", "wait 0.5");
			Assert.Contains("RootUI/drop/DropGold(Clone)/Text: +" + 2 * sold, screen);
			for (int i = 0; i < 20 && Bar("Coins") != bar + 2 * sold; i++) Do("wait 0.25");
			Assert.Equal(bar + 2 * sold, Bar("Coins"));
		}

		[Fact]
		public void E3_UpgradeShortOfNailsOpensTheNerWhichBuysThemForDiamonds()
		{
			int level = _program.State().GetProperty("storage").GetProperty("1").GetInt32();
			int diamonds = Count(1), coins = Count(2), bar = Bar("Diamonds");
			string screen = Do("tap obj_barn(Clone)", "wait 1", "click WindowStorage(Clone)/BtnUpgrade", "wait 1");
			Assert.Contains("WindowNer(Clone)/Header: Not enough resources", screen);
			int missing = 2 - Count(80);
			screen = Do("click WindowNer(Clone)/BtnBuy/Btn", "wait 1");
			// nails cost 2 diamonds each; the barn's next level 50 coins and 2 nails
			Assert.Equal(diamonds - 2 * missing, Count(1));
			Assert.Equal(coins - 50, Count(2));
			Assert.Equal(0, Count(80));
			Assert.Equal(level + 1, _program.State().GetProperty("storage").GetProperty("1").GetInt32());
			Assert.Equal(bar - 2 * missing, Bar("Diamonds"));
			Assert.DoesNotContain("WindowNer", screen);
			if (screen.Contains("WindowStorage(Clone)")) Do("click WindowStorage(Clone)/BtnClose", "wait 1");
		}

		[Fact]
		public void E5_CoinsPlusOpensTheBankWhoseCoinPackIsPaidInDiamonds()
		{
			string screen = Do("click CoinsShopBar/Btn", "wait 1");
			Assert.Contains("WindowRealShop(Clone)/TxtHead: Bank", screen);
			Assert.Contains("PrefabVirtual(Clone)/TxtCount: 100", screen);
			int diamonds = Count(1), coins = Count(2);
			Do("click PrefabVirtual(Clone)/Btn#1", "wait 1");
			// payment/shop.xml: 100 coins for 5 diamonds
			Assert.Equal(diamonds - 5, Count(1));
			Assert.Equal(coins + 100, Count(2));
			screen = Do("click WindowRealShop(Clone)/BtnClose", "wait 1");
			Assert.DoesNotContain("WindowRealShop", screen);
		}
	}
}
