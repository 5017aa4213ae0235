/*
 * Drives the running game through ProgramFixture with text command lines (click, tap, drag, key,
 * type, wait, server push). Each test checks two things: the screen dump returned by WaitFor and
 * Screen, and the JSON state returned by State. The tests share one fixture through the "Program"
 * collection, so the game state carries from test to test. To cope with this, counts are
 * snapshotted before acting and compared relatively, and tests that change the player lastingly
 * call Restart in finally. OpenQuest, WheatTaskProgress and TakeCards wrap the multi-step window
 * flows the tests repeat.
 */
using System.Linq;
using System.Text.Json;
using Xunit;

namespace Brirerix.Tests
{
	// Orders, quests, the balancer, boxes, the academy, the mailbox and anons, run from the main screen.
	[Collection("Program")]
	public class MetaTests
	{
		readonly ProgramFixture _program;
		public MetaTests(ProgramFixture program) { _program = program; }

		string Run(string line) => _program.Run(line);

		/// <summary>
		/// The arguments are swapped when passed on: callers give type first, and Resource takes
		/// the id first; for example, Count(0, 20) asks for id 20 of type 0.
		/// </summary>
		int Count(int type, int id) => _program.Resource(id, type);

		// Opens the quest list's cells in turn until a quest window with this head shows; returns that screen ("" if none).
		string OpenQuest(string head)
		{
			// Each failed cell closes both windows before the next try, so every pass starts from
			// the main screen. The match needs the head followed by a newline, so a longer head
			// that only begins with these words is not taken.
			for (int n = 1; n <= 4; n++)
			{
				Run("click BtnQuest/Btn");
				_program.WaitFor("WindowQuestList(Clone)/Head: Quests");
				Run("click WindowQuestList(Clone)/List/defaultItem(Clone)#" + n);
				string screen = _program.WaitFor("WindowQuest(Clone)/TextHead: " + head, 2);
				if (screen.Contains("WindowQuest(Clone)/TextHead: " + head + "\n")) return screen;
				Run("click WindowQuest(Clone)/BtnClose");
				Run("wait 0.5");
				Run("click WindowQuestList(Clone)/BtnClose");
				Run("wait 0.5");
			}
			return "";
		}

		/// <summary>
		/// Reads entry i of orders.items as its encoded string; the tests compare only prefixes of
		/// it.
		/// </summary>
		string Slot(int i) => _program.State().GetProperty("orders").GetProperty("items")[i].GetString();

		[Fact]
		public void F1_TheDeskShowsTheOrdersOneIsPerformedItsAwardCollectedAnotherDeclined()
		{
			// Counts are taken first so the assertions hold whatever earlier tests in the
			// collection left behind.
			int wheat = Count(0, 20), coins = Count(0, 2);
			Run("tap obj_order_desk(Clone)");
			string screen = _program.WaitFor("WindowOrders2(Clone)/OrderInfo/StateAvailable/BtnComplete");
			// The item line shows current wheat over the 3 required, and completing the order
			// takes exactly those 3.
			Assert.Contains("StateAvailable/ItemsList/defaultItem(Clone)/NormalState/Item/TxtCount: " + wheat + "/3", screen);
			Assert.Contains("StateAvailable/RewardList/defaultItem(Clone)/TxtCount: 12", screen);
			Run("click StateAvailable/BtnComplete");
			Run("wait 0.5");
			Assert.Equal(wheat - 3, Count(0, 20));
			Assert.StartsWith("i16:1 bool:1 i32:0 u8:4 ", Slot(0));
			Assert.DoesNotContain("WindowOrders2", _program.Screen());
			// With the order performed, tapping the desk again collects its 12 coins instead of
			// opening the window, and slot 0's last shown field goes from 4 to 0.
			Run("tap obj_order_desk(Clone)");
			Run("wait 1");
			Assert.Equal(coins + 12, Count(0, 2));
			Assert.StartsWith("i16:1 bool:1 i32:0 u8:0 ", Slot(0));
			Assert.DoesNotContain("WindowError", _program.Screen());

			Run("tap obj_order_desk(Clone)");
			_program.WaitFor("WindowOrders2(Clone)/BtnClose");
			// The second cell's order is recycled; the respawn state with its skip button appears,
			// and slot 1 reads u8:2.
			Run("click OrdersList/defaultItem(Clone)#2");
			Run("click WindowOrders2(Clone)/BtnRecycle");
			Assert.Contains("OrderInfo/StateRespawn/BtnSkip/Btn", _program.WaitFor("StateRespawn/BtnSkip/Btn"));
			Assert.StartsWith("i16:2 bool:1 i32:0 u8:2 ", Slot(1));
			Run("click WindowOrders2(Clone)/BtnClose");
			Run("wait 0.5");
		}

		[Fact]
		public void F1_TheThirdOrderSlotIsActivatedWhenThePlayerReachesLevel2()
		{
			// The level-up lasts, so finally restarts the player whatever the assertions do.
			try
			{
				Assert.Equal("i16:3 bool:0", Slot(2));
				// Two +10 XP presses from the F1 debug panel; the level-up window is then awaited
				// and continued.
				foreach (string line in new[] { "key F1", "wait 0.5", "click defaultItem(Clone)=Resources", "click StateButton(Clone)=+10 XP",
					"click StateButton(Clone)=+10 XP", "click StateButton(Clone)=Close", "click BtnShop", "wait 1", "click WindowShop(Clone)/BtnClose" })
					Run(line);
				_program.WaitFor("WindowLevelUp(Clone)/BtnContinue");
				Run("click WindowLevelUp(Clone)/BtnContinue");
				Run("wait 1");
				// Slot 2 changes from bool:0 to bool:1 and gains a following field.
				Assert.StartsWith("i16:3 bool:1 i32:", Slot(2));
				Assert.DoesNotContain("WindowError", _program.Screen());
			}
			finally
			{
				Restart("player");
			}
		}

		[Fact]
		public void F2_TheQuestListOpensAQuestWhoseTargetIsShownAndAReadyOneIsCompleted()
		{
			string screen = OpenQuest("Task");
			Assert.Contains("Proccess(Clone)/Description: Get wheat\n", screen);
			Assert.Contains("Proccess(Clone)/Count: ", screen);
			Assert.Contains("AwardList/defaultItem(Clone)/TxtCount: 30", screen);
			Run("click Proccess(Clone)/BtnSearch");
			Assert.Contains("PickoutClick(Clone)", _program.WaitFor("PickoutClick(Clone)"));
			Run("click PickoutClick(Clone)/BtnClose");

			// In this second half, a quest already marked ready is completed from the list: it
			// pays 15 coins and leaves a single quest in the saved state.
			int coins = Count(0, 2);
			Run("click BtnQuest/Btn");
			_program.WaitFor("WindowQuestList(Clone)/Head: Quests");
			Run("click Ready(Clone)");
			_program.WaitFor("WindowQuest(Clone)/BtnComplete");
			Run("click WindowQuest(Clone)/BtnComplete");
			Run("wait 1");
			Assert.Equal(coins + 15, Count(0, 2));
			Assert.Single(_program.State().GetProperty("quests").GetProperty("items").EnumerateArray());
			Run("click WindowQuestList(Clone)/BtnClose");
		}

		// The "Get wheat" task's progress in its quest window.
		int WheatTaskProgress()
		{
			string screen = OpenQuest("Task");
			Run("click WindowQuest(Clone)/BtnClose");
			Run("wait 0.5");
			Run("click WindowQuestList(Clone)/BtnClose");
			Run("wait 0.5");
			// Takes the number between "Count: " and the slash; for example, "Count: 4/5" gives 4.
			string count = screen.Substring(screen.IndexOf("Proccess(Clone)/Count: ") + "Proccess(Clone)/Count: ".Length);
			return int.Parse(count.Substring(0, count.IndexOf('/')));
		}

		[Fact]
		public void F2_HarvestedWheatAdvancesTheGetWheatTask()
		{
			int progress = WheatTaskProgress();
			// Taps the cell and waits until the world is centred on it. The first listed item is
			// then dragged onto the cell, the wait is skipped with PopupSkip, and the harvest
			// button is dragged onto it; the task must rise by exactly 2.
			Run("tap cell 136,135");
			_program.WaitFor("world centre cell 136,135", 3);
			foreach (string line in new[] { "drag ItemsList/defaultItem(Clone)#1 cell 136,135", "wait 0.5", "tap cell 136,135", "wait 0.5",
				"click PopupSkip(Clone)/Btn/Btn", "wait 0.5", "tap cell 136,135", "wait 0.5", "drag PopupHarvest(Clone)/Btn cell 136,135", "wait 2" })
				Run(line);
			Assert.Equal(progress + 2, WheatTaskProgress());
		}

		[Fact]
		public void B4_TheDebugCompleteQuestFillsTheQuestsTasksOnTheServer()
		{
			try
			{
				// The debug Quest page's CompleteQuest fills the quests' tasks; after it, two list
				// entries must show "Done!".
				foreach (string line in new[] { "key F1", "wait 0.5", "click defaultItem(Clone)=Quest", "click StateButton(Clone)=CompleteQuest", "click StateButton(Clone)=Close", "wait 1" })
					Run(line);
				// S42: the only quest not ready, "get 5 wheat", has its progress 5
				Assert.Contains(" i32:5 u8:1 i32:20 i32:5 u8:2 ", _program.State().GetProperty("quests").GetProperty("items")[0].GetString());
				Run("click BtnQuest/Btn");
				string screen = _program.WaitFor("WindowQuestList(Clone)/Head: Quests");
				// Splitting on the text gives one more part than it has occurrences, so
				// subtracting one counts the occurrences.
				Assert.Equal(2, screen.Split("Ready(Clone)/Text: Done!").Length - 1);
				Run("click WindowQuestList(Clone)/BtnClose");
				Run("wait 0.5");
			}
			finally
			{
				Restart("player");
			}
		}

		[Fact]
		public void F6_NewsShowsTheMessageWhichIsReadAndItsAwardTaken()
		{
			// Type 0, id 1 is counted here. Opening the message sets mailbox[0].state to 1, and
			// taking the award sets it to 2 and adds 2 of that resource.
			int diamonds = Count(0, 1);
			Run("click BtnNews");
			string screen = _program.WaitFor("PrefabNormal(Clone)/TxtHead: Welcome to the farm!");
			Assert.Contains("TxtDescription: A gift to start with", screen);
			Run("click PrefabNormal(Clone)/OpenButton");
			Run("wait 0.5");
			Assert.Equal(1, _program.State().GetProperty("mailbox")[0].GetProperty("state").GetInt32());
			Run("click PrefabStateMessageView(Clone)/GetAwardButton");
			Run("wait 1");
			Assert.Equal(diamonds + 2, Count(0, 1));
			Assert.Equal(2, _program.State().GetProperty("mailbox")[0].GetProperty("state").GetInt32());
			Run("click WindowNewsMessages(Clone)/BtnClose");
			Run("wait 0.5");
		}

		// The box-open window: the chest opens, a click turns the first card, each next click collects one (the next turns
		// itself), Continue closes the totals.
		string TakeCards(string name)
		{
			// The wait lets the chest finish opening. The loop clicks at most five times and stops
			// once Continue shows, checking for it once per click. The returned screen is the one
			// captured when the card named name turned.
			Run("wait 3");
			Run("click StateCardReceive(Clone)/Btn");
			string screen = _program.WaitFor("PFace2(Clone)/NameText: " + name);
			for (int n = 0; n < 5 && !_program.WaitFor("StateStatistic(Clone)/BtnContinue", 1).Contains("BtnContinue"); n++)
				Run("click StateCardReceive(Clone)/Btn");
			Run("click StateStatistic(Clone)/BtnContinue");
			Run("wait 0.5");
			return screen;
		}

		[Fact]
		public void F4_TheBoxIsStartedSkippedAndCollectedItsDropsCardsShownAndTaken()
		{
			// Starting the box makes its state entry begin with u8:2, and skipping leads to the
			// card flow.
			int prizes = Count(2, 1), coins = Count(0, 2), wheat = Count(0, 20), cards = Count(5, 18);
			Run("tap obj_box_stand(Clone)");
			Assert.Contains("StartPrefab(Clone)/Btn/Text: Start opening", _program.WaitFor("StateBoxes(Clone)/TxtHead: Chests"));
			Run("click StartPrefab(Clone)/Btn");
			Assert.Contains("BoxBtnStates/SkipPrefab(Clone)/ItemPoint/Btn", _program.WaitFor("SkipPrefab(Clone)/ItemPoint/Btn"));
			Assert.StartsWith("u8:2 ", _program.State().GetProperty("boxes").GetProperty("items")[0].GetString());
			Run("click SkipPrefab(Clone)/ItemPoint/Btn");
			Assert.Contains("PFace2(Clone)/ItemPoint/TxtCount: x20", TakeCards("Coins"));
			Assert.DoesNotContain("WindowOpenBox", _program.Screen());
			// After collecting, type 2 id 1 is unchanged, coins rise by 20, wheat by 3, and card
			// type 5 id 18 by 1.
			Assert.Equal(new[] { prizes, coins + 20, wheat + 3, cards + 1 }, new[] { Count(2, 1), Count(0, 2), Count(0, 20), Count(5, 18) });
			Assert.StartsWith("u8:0 ", _program.State().GetProperty("boxes").GetProperty("items")[0].GetString());
		}

		[Fact]
		public void F4_ABoxWhoseTimeRunsOutIsOpenAndCollectedByItsSlot()
		{
			// the closed box of player.json (the other box test takes it)
			Restart("player");
			// Restarting both before and after gives this test the closed box no matter which
			// other box test ran first, and leaves it for the rest.
			try { BoxTimeRunsOut(); } finally { Restart("player"); }
		}

		/// <summary>
		/// Starts the box, closes the balancer window that opens, and moves debug time on by one
		/// minute. The box is then opened from its slot, Renderers[0], without any skip.
		/// </summary>
		void BoxTimeRunsOut()
		{
			int coins = Count(0, 2);
			Run("tap obj_box_stand(Clone)");
			_program.WaitFor("StartPrefab(Clone)/Btn");
			Run("click StartPrefab(Clone)/Btn");
			Run("wait 0.5");
			Run("click WindowBalancer2(Clone)/BtnClose");
			foreach (string line in new[] { "key F1", "wait 0.5", "click defaultItem(Clone)=Time", "click StateButton(Clone)=+1 min", "click StateButton(Clone)=Close", "wait 2" })
				Run(line);
			// 2103: no time left, the box is open
			Assert.StartsWith("u8:3 ", _program.State().GetProperty("boxes").GetProperty("items")[0].GetString());
			Run("tap obj_box_stand(Clone)");
			_program.WaitFor("StateBoxes(Clone)/TxtHead: Chests");
			Run("click Renderers[0]");
			Assert.Contains("PFace2(Clone)/ItemPoint/TxtCount: x20", TakeCards("Coins"));
			Assert.Equal(coins + 20, Count(0, 2));
			Assert.StartsWith("u8:0 ", _program.State().GetProperty("boxes").GetProperty("items")[0].GetString());
		}

		[Fact]
		public void F5_TheAcademyAwardBoxSpendsHeartsAndItsAwardIsShownAndTaken()
		{
			int coins = Count(0, 2), hearts = Count(0, 5);
			// the academy's star count (UiAcademyUi): the hearts against what the next box needs (3, then 5)
			var stars = Brirerix.app.AppData.Application.DI.InstantiateUnmapped<Brirerix.gui.controls.orders.UiAcademyUi>();
			stars.InitializeTyped((Brirerix.gui.comp.item.CompItemPoint)Host.Placeholders.Fill(new UnityEngine.GameObject("Stars"), typeof(Brirerix.gui.comp.item.CompItemPoint)));
			stars.Enable();
			string Shown() => stars.View.transform.Find("TxtCount").GetComponent<UnityEngine.UI.Text>().text;
			Assert.True(stars.View.gameObject.activeSelf);
			// Before tapping, the text is hearts over 3; after the chest spends 3 hearts, it ends
			// with the rest inside a color tag, over 5.
			Assert.Equal(hearts + "/3", Shown());
			Run("tap obj_academy_chest(Clone)");
			Assert.Contains("WindowAcademyAward(Clone)/TxtHead: Award", _program.WaitFor("WindowAcademyAward(Clone)/Btn"));
			Assert.Equal(hearts - 3, Count(0, 5));
			Assert.EndsWith(hearts - 3 + "</color>/5", Shown());
			stars.Destroy(true);
			// The 50 coins are credited when the chest is tapped, before the award window's button
			// is clicked.
			Assert.Equal(coins + 50, Count(0, 2));
			Run("click WindowAcademyAward(Clone)/Btn");
			Assert.Contains("PFace2(Clone)/ItemPoint/TxtCount: x50", TakeCards("Coins"));
			Assert.DoesNotContain("WindowOpenBox", _program.Screen());
		}

		[Fact]
		public void F5_TheAcademyCardIsOpenedAndUpgradedWithItsCardsAndPrice()
		{
			int coins = Count(0, 2);
			Run("tap obj_academy(Clone)");
			_program.WaitFor("WindowJournalRecipe(Clone)/TextHead: Academy");
			Run("click CardPrefab(Clone)");
			Assert.Contains("Card/TxtName: Bread", _program.WaitFor("WindowUpgradeRecipe(Clone)"));
			Run("click WindowUpgradeRecipe(Clone)/Btn/Btn");
			_program.WaitFor("WindowUpgradeHeart(Clone)");
			Run("click WindowUpgradeHeart(Clone)/Btn");
			Assert.Contains("WindowUpgradeRecipe(Clone)/Btn/TxtCount: 20", _program.WaitFor("Btn/TxtCount: 20"));
			Run("click WindowUpgradeRecipe(Clone)/Btn/Btn");
			Assert.Contains("WindowUpgradeHeart(Clone)", _program.WaitFor("WindowUpgradeHeart(Clone)"));
			// After opening and one upgrade the academy items hold "i16:38 i16:1", the card count
			// for type 5 id 38 is 0, and 20 coins have been spent.
			Assert.Contains("i16:38 i16:1", _program.State().GetProperty("academy").GetProperty("items").EnumerateArray().Select(i => i.GetString()));
			Assert.Equal(0, Count(5, 38));
			foreach (string w in new[] { "WindowUpgradeHeart(Clone)/Btn", "WindowUpgradeRecipe(Clone)/BtnClose", "WindowJournalRecipe(Clone)/BtnClose" })
			{
				Run("click " + w);
				Run("wait 0.5");
			}
			Run("wait 0.5");
			Assert.Equal(coins - 20, Count(0, 2));
			// a card has a description only where its element (or object) has one, as every other item
			var info = app.AppData.Application.DI.GetInstance<model.provider.IItemInfoProvider>();
			// Id 38 is found as a card; the unknown id 999 gives null for both card types when
			// false is passed.
			Assert.Equal(38, info.getInfo(items.ItemPoint.Types.CARD, 38).Id);
			Assert.Null(info.getInfo(items.ItemPoint.Types.CARD, 999, false));
			Assert.Null(info.getInfo(items.ItemPoint.Types.FIGHT_CARD, 999, false));
		}

		[Fact]
		public void F5_ACardAtItsMaxLevelOpensTheMaxLevelWindow()
		{
			Restart("player");
			try
			{
				// The console command adds 7 of type 5 id 38, the card counted by Count(5, 38) in
				// the test before, so the card can be opened and then upgraded twice.
				foreach (string line in new[] { "key F1", "wait 0.5", "click defaultItem(Clone)=Console", "type item.add 5 38 7", "key KeypadEnter", "key F1", "wait 0.5" })
					Run(line);
				Run("tap obj_academy(Clone)");
				_program.WaitFor("WindowJournalRecipe(Clone)/TextHead: Academy");
				Run("click CardPrefab(Clone)");
				// opened (free), level 1, level 2: the last level of its upgrade
				for (int i = 0; i < 3; i++)
				{
					_program.WaitFor("WindowUpgradeRecipe(Clone)/Btn/Btn");
					Run("click WindowUpgradeRecipe(Clone)/Btn/Btn");
					_program.WaitFor("WindowUpgradeHeart(Clone)/Btn");
					Run("click WindowUpgradeHeart(Clone)/Btn");
				}
				Assert.Contains("WindowCardMaxLvl(Clone)/Card/TxtName: Bread", _program.WaitFor("WindowCardMaxLvl(Clone)/BtnClose"));
				Run("click WindowCardMaxLvl(Clone)/BtnClose");
				Run("wait 0.5");
				Run("click CardPrefab(Clone)");
				Assert.Contains("WindowCardMaxLvl(Clone)/TxtHead: Top recipe level", _program.WaitFor("WindowCardMaxLvl(Clone)/BtnClose"));
				// At the top level the academy entry reads "i16:38 i16:2", and clicking the card
				// again opens the max-level window, not the upgrade window.
				Assert.Contains("i16:38 i16:2", _program.State().GetProperty("academy").GetProperty("items").EnumerateArray().Select(i => i.GetString()));
				Run("click WindowCardMaxLvl(Clone)/BtnClose");
				Run("wait 0.5");
				Run("click WindowJournalRecipe(Clone)/BtnClose");
				Run("wait 0.5");
			}
			finally
			{
				Restart("player");
			}
		}

		[Fact]
		public void F2_ThePushedQuestIsAddedToTheList()
		{
			Run("server push 4702 i32:3 u8:1 i32:3 u8:0 u8:1 i32:1 u8:1 i32:19 u8:1 u8:0 u16:2 i32:5 i16:2 i16:0 u8:0");
			// Task 9 (type 1, 3 of item 21) is not one that quest_view.xml names: it shows its type's text.
			Run("server push 4702 i32:9 u8:1 i32:9 u8:0 u8:1 i32:3 u8:1 i32:21 u8:2 u8:0 u16:2 i32:40 u8:0 u16:0 i32:7 i16:1 i16:0 u8:0");
			// The wait lets both pushes be handled before the list is opened.
			Run("wait 0.5");
			Assert.Contains("Proccess(Clone)/Count: 0/1", OpenQuest("Special task"));
			// Its head, "Big task", is also quest 2's: it is reached as the quest after the one pushed before it.
			Run("click WindowQuest(Clone)/BtnRight");
			Assert.Contains("Proccess(Clone)/Description: Get goods\n", _program.WaitFor("Proccess(Clone)/Count: 0/3"));
			Run("click WindowQuest(Clone)/BtnClose");
			Run("wait 0.5");
			Run("click WindowQuestList(Clone)/BtnClose");
			Run("wait 0.5");
		}

		[Fact]
		public void F7_ALockedObjectShowsItsAnnouncement()
		{
			// Tapping the locked stump's cell opens the banner with its text and a condition value
			// of 3.
			Run("tap cell 124,128");
			string screen = _program.WaitFor("WindowBanner(Clone)");
			Assert.Contains("WindowBanner(Clone)/TxtInfo: This old stump can be cleared later", screen);
			Assert.Contains("WindowBanner(Clone)/ConditionsValue: 3", screen);
			Run("click WindowBanner(Clone)/BtnClose");
			Run("wait 0.5");
		}

		/// <summary>
		/// The tent's state is the string under raw entry "1500".
		/// </summary>
		string Tent() => _program.State().GetProperty("raw").GetProperty("1500").GetString();

		[Fact]
		public void F3_TheTentsBasketsAreLoadedItsBoxesTakenTheLastForcedAndTheWaitSkippedForANewOrder()
		{
			// The first load happens with the default selection, and the second after selecting
			// Renderers[1]. Together they take 1 wheat and pay 4 + 16 coins, and the tent then
			// contains u8:31.
			int wheat = Count(0, 20), coins = Count(0, 2), drops = Count(2, 2), cards = Count(5, 72);
			Run("tap obj_tent(Clone)");
			Assert.Contains("SelectedInfo/StateOrder/BtnLoad", _program.WaitFor("StateOrders(Clone)/TxtHead: Esmeralda's tent"));
			Run("click SelectedInfo/StateOrder/BtnLoad");
			Run("wait 0.5");
			Run("click StateOrders(Clone)/ItemsList/Renderers[1]");
			Run("click SelectedInfo/StateOrder/BtnLoad");
			Assert.Contains("StateAward(Clone)/Btn/Text: Get award", _program.WaitFor("StateAward(Clone)/Btn"));
			Assert.Equal(wheat - 1, Count(0, 20));
			Assert.Equal(coins + 4 + 16, Count(0, 2));
			Assert.Contains("u8:31 ", Tent());
			// Four boxes: three go into the free box slots, the fourth finds none and is opened at once (free at level 1).
			for (int i = 0; i < 4; i++)
			{
				Run("click StateAward(Clone)/Btn");
				Run("wait 0.5");
			}
			Assert.Equal(4, _program.State().GetProperty("boxes").GetProperty("items").GetArrayLength());
			// The window's button opens the box that found no slot; type 2 id 2 stays the same
			// while coins rise 50 more and card type 5 id 72 rises by 2.
			Run("click WindowNoPlaceForBox(Clone)/ItemPoint/Btn");
			Run("wait 0.5");
			// its drop opened: drop 2's awards
			Assert.Equal(new[] { drops, coins + 4 + 16 + 50, cards + 2 }, new[] { Count(2, 2), Count(0, 2), Count(5, 72) });
			Assert.Contains("u8:40 i32:", Tent());
			// Skipping the tent's wait changes its field from u8:40 to u8:10, and tapping the tent
			// then opens it on an order again.
			Run("tap obj_tent(Clone)");
			_program.WaitFor("PopupSkip(Clone)/Btn/Btn");
			Run("click PopupSkip(Clone)/Btn/Btn");
			Run("wait 0.5");
			Assert.Contains("u8:10 i32:", Tent());
			Run("tap obj_tent(Clone)");
			Assert.Contains("SelectedInfo/StateOrder/BtnLoad", _program.WaitFor("StateOrders(Clone)/TxtHead: Esmeralda's tent"));
			Run("click WindowBalancer2(Clone)/BtnClose");
			Run("wait 0.5");
			// The boxes filled the slots that the box test starts from.
			Restart("player");
		}

		[Fact]
		public void F3_ANewPlayersTentIsActivatedAtLevel1AndGetsAnOrder()
		{
			try
			{
				// The restart is inside try, so finally always puts back the "player" profile. For
				// the new player's tent, one +10 XP press brings the level-up, whereas the
				// third-slot test above uses two.
				Restart("player new");
				Assert.EndsWith(" bool:0", Tent());
				foreach (string line in new[] { "key F1", "wait 0.5", "click defaultItem(Clone)=Resources", "click StateButton(Clone)=+10 XP",
					"click StateButton(Clone)=Close", "click BtnShop", "wait 1", "click WindowShop(Clone)/BtnClose" })
					Run(line);
				_program.WaitFor("WindowLevelUp(Clone)/BtnContinue");
				Run("click WindowLevelUp(Clone)/BtnContinue");
				Run("wait 1");
				// After the level-up the tent's flag turns to bool:1 and it contains u8:10.
				Assert.Contains(" bool:1 i32:", Tent());
				Assert.Contains("u8:10 i32:", Tent());
				// the new player's tent is the broken one: repaired, it opens on the order
				Run("tap obj_tent_broken(Clone)");
				Run("wait 1");
				Run("tap obj_tent(Clone)");
				Assert.Contains("SelectedInfo/StateOrder/BtnLoad", _program.WaitFor("StateOrders(Clone)/TxtHead: Esmeralda's tent"));
				Run("click WindowBalancer2(Clone)/BtnClose");
			}
			finally
			{
				Restart("player");
			}
		}

		/// <summary>
		/// Passes the profile name to the fixture, which loads the game again from that profile.
		/// </summary>
		void Restart(string player) => _program.Restart(player);
	}
}
