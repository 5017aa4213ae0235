using System.Linq;
using Xunit;

namespace Brirerix.Tests
{
	// Shop, storage, resources and NER, payments, from the main screen.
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
		public void E3_NailsThatComeWhileTheNerIsOpenLetItsBuyFinishTheUpgradeForNoDiamonds()
		{
			// the barn of player.json, short of nails
			_program.Restart("player");
			try
			{
				int level = _program.State().GetProperty("storage").GetProperty("1").GetInt32();
				int diamonds = Count(1);
				string screen = Do("tap obj_barn(Clone)", "wait 1", "click WindowStorage(Clone)/BtnUpgrade", "wait 1");
				Assert.Contains("WindowNer(Clone)/Header: Not enough resources", screen);
				Console("item.addr 80 " + (2 - Count(80)));
				Do("click WindowNer(Clone)/BtnBuy/Btn", "wait 1");
				Assert.Equal(diamonds, Count(1));
				Assert.Equal(level + 1, _program.State().GetProperty("storage").GetProperty("1").GetInt32());
			}
			finally { _program.Restart("player"); }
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

		[Fact]
		public void E5_DiamondsPlusShowsStoreGoodsWhichTheStoreDeclinesUnpaid()
		{
			string screen = Do("click DiamondsShopBar/Btn", "wait 1");
			Assert.Contains("Diamonds/ItemList/defaultItem(Clone)/PrefabGoogleApp(Clone)/TxtCount: 10", screen);
			int diamonds = Count(1);
			string said = "";
			UnityEngine.Application.LogCallback log = (m, s, t) => said += m + "\n";
			UnityEngine.Application.logMessageReceived += log;
			Do("click PrefabGoogleApp(Clone)/Btn#1", "wait 1");
			UnityEngine.Application.logMessageReceived -= log;
			// the store answers unpaid: declined, nothing goes for validation (1104) and nothing is credited
			Assert.Contains("CmdPayDeclineGooglePay:execute _productGoogleId = diamonds_10", said);
			Assert.DoesNotContain("ValidateAppPay", said);
			Assert.Equal(diamonds, Count(1));
			screen = Do("click WindowRealShop(Clone)/BtnClose", "wait 1");
			Assert.DoesNotContain("WindowRealShop", screen);
		}

		[Fact]
		public void E5_ASaleOfferPushedStopsOnceItsLifetimeIsPast()
		{
			// offer 3 (payment/offers.xml: a day's lifetime); a week on, the client asks its time left (1200): none, it stops
			var pay = app.AppData.Application.DI.GetInstance<controller.pay.PaySignals>();
			var stopped = new System.Collections.Generic.List<int>();
			pay.StopAction.add(stopped.Add);
			Do("server push 1100 i16:3", "wait 0.5", "key F1", "wait 0.5", "click defaultItem(Clone)=Time", "click StateButton(Clone)=+1 week",
				"click StateButton(Clone)=Close", "wait 2");
			pay.StopAction.remove(stopped.Add);
			Assert.Equal(new[] { 3 }, stopped);
			Assert.DoesNotContain("WindowError", _program.Screen());
			_program.Restart("player");
		}

		// a line typed into the debug window's console
		void Console(string line)
		{
			Do("key F1", "wait 0.5", "click defaultItem(Clone)=Console", "type " + line, "click SubmitBtn", "wait 0.2", "key F1", "wait 0.5");
		}

		string Gone(string text)
		{
			string screen = _program.Screen();
			for (int i = 0; i < 24 && screen.Contains(text); i++) screen = Do("wait 0.25");
			return screen;
		}

		[Fact]
		public void E4_TheStorageCounterShowsWhileAHarvestFliesToTheBarn()
		{
			// the wild apple tree (uid 20) is ripe: its apples fly to the barn
			_program.Run("tap cell 126,130");
			string screen = _program.WaitFor("WindowStorageCounter", 3);
			Assert.Contains("window RootUI/hint/WindowStorageCounter(Clone)", screen);
			Assert.Contains("RootUI/drop/DropItem(Clone)/Text: +2", screen);
			// it closes 2 s after the drop has landed
			Assert.DoesNotContain("WindowStorageCounter", Gone("WindowStorageCounter"));
			// the tree is made ripe again (the skip is free at levels 1-2)
			_program.Run("tap cell 126,130");
			_program.WaitFor("PopupSkip");
			screen = Do("click PopupSkip(Clone)/Btn/Btn", "wait 0.5");
			Assert.DoesNotContain("PopupSkip", screen);
		}

		[Fact]
		public void E2_AHarvestIntoAFullBarnRaisesTheFullStorageAlarm()
		{
			// wheat on the second field (uid 4), grown at once by the free skip
			_program.Run("tap cell 136,135");
			_program.WaitFor("world centre cell 136,135", 3);
			Do("drag ItemsList/defaultItem(Clone)#1 cell 136,135", "wait 0.5", "tap cell 136,135");
			_program.WaitFor("PopupSkip");
			Do("click PopupSkip(Clone)/Btn/Btn", "wait 0.5");
			// the barn is filled to its capacity with wheat
			var count = System.Text.RegularExpressions.Regex.Match(Do("tap obj_barn(Clone)", "wait 1"), @"WindowStorage\(Clone\)/TxtCount: (\d+)/(\d+)");
			int free = int.Parse(count.Groups[2].Value) - int.Parse(count.Groups[1].Value);
			Do("click WindowStorage(Clone)/BtnClose", "wait 0.5");
			Console("item.add 0/20/" + free);
			int wheat = Count(20);
			_program.Run("tap cell 136,135");
			_program.WaitFor("PopupHarvest");
			string screen = Do("drag PopupHarvest(Clone)/Btn cell 136,135", "wait 1");
			Assert.Contains("WindowAlarm(Clone)/Header: Barn is full", screen);
			Assert.Contains("WindowAlarm(Clone)/Ok/LocalizeText: To the barn", screen);
			screen = Do("click WindowAlarm(Clone)/BtnClose", "wait 0.5");
			Assert.DoesNotContain("WindowAlarm", screen);
			// nothing was harvested
			Assert.Equal(wheat, Count(20));
			Assert.Equal(104, _program.State().GetProperty("objects").EnumerateArray().First(o => o.GetProperty("uid").GetInt32() == 4).GetProperty("id").GetInt32());
			// with room again the wheat is harvested and the field is free for the next
			Console("item.add 0/20/-" + free);
			_program.Run("tap cell 136,135");
			_program.WaitFor("PopupHarvest");
			Do("drag PopupHarvest(Clone)/Btn cell 136,135");
			Assert.Contains("map obj_field(Clone) cell 136,135 FieldMediator", _program.WaitFor("cell 136,135 FieldMediator"));
			Gone("RootUI/drop/");
		}

		[Fact]
		public void E8_TheLastLevelShowsTheMaxLevelWindow()
		{
			// the debug window's LevelUp gives the XP of the next level; the level-up window opens once a window closes
			for (int level = 2; level <= 10; level++)
			{
				Do("key F1", "wait 0.5", "click defaultItem(Clone)=Resources", "click StateButton(Clone)=LevelUp", "click StateButton(Clone)=Close",
					"click BtnShop", "wait 1", "click WindowShop(Clone)/BtnClose");
				Assert.Contains("WindowLevelUp(Clone)/LevelText: " + level, _program.WaitFor("WindowLevelUp(Clone)/LevelText: " + level, 3));
				Do("click WindowLevelUp(Clone)/BtnContinue", "wait 0.5");
				Assert.Equal(level, _program.State().GetProperty("level").GetInt32());
			}
			// levels.xml: 10 is the last level
			string screen = _program.WaitFor("WindowMaxLvl", 2);
			Assert.Contains("WindowMaxLvl(Clone)/TxtHead: Top level", screen);
			screen = Do("click WindowMaxLvl(Clone)/BtnContinue", "wait 0.5");
			Assert.DoesNotContain("WindowMaxLvl", screen);
			// the player of player.json again (level 1, the server's clock as it was), at a new start
			_program.Restart("player");
			Assert.Contains("MenuMain2(Clone)/TxtLevel: 1", _program.Screen());
		}
	}
}
