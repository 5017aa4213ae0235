/*
 * Drives the running program through ProgramFixture's text commands (tap, drag, click, key, wait)
 * and checks the outcome three ways: the screen dump from Screen and WaitFor, the JSON from State,
 * and resource counts from Resource. The class is in the "Program" collection, so its tests share
 * one running program with the other tests there. Each test therefore begins where the last one
 * left the camera, the map and the counts, and reads counts just before acting so that it checks
 * differences rather than fixed totals. Tests that leave a lasting change, such as a bought slot
 * or a new level, end with Restart.
 */
using System.Linq;
using System.Text.Json;
using Xunit;

namespace Brirerix.Tests
{
	// Farming and production, run from the main screen through the program's commands.
	[Collection("Program")]
	public class FarmingTests
	{
		readonly ProgramFixture _program;
		public FarmingTests(ProgramFixture program) { _program = program; }

		/// <summary>
		/// Finds the object with this uid in the state's "objects" array; First throws if no object
		/// has it, so a lookup of a removed object fails the test (D4 uses DoesNotContain for that
		/// reason).
		/// </summary>
		JsonElement Obj(int uid) => _program.State().GetProperty("objects").EnumerateArray().First(o => o.GetProperty("uid").GetInt32() == uid);
		int Count(int id) => _program.Resource(id);

		// back to the player of player.json (level 1, its counts) for the tests after this one
		void Restart()
		{
			// The server's player is set before Reload, so the reload loads the player of
			// player.json again.
			_program.Run("server player");
			Brirerix.app.AppData.App.Reload();
			// The reload takes longer than a window opening, hence the longer wait limit than
			// elsewhere.
			Assert.Contains("MenuMain2(Clone)/TxtLevel: 1", _program.WaitFor("MenuMain2(Clone)/TxtLevel: 1", 15));
			// Lets the reloaded screens settle before the next test sends its commands.
			_program.Run("wait 1");
		}

		[Fact]
		public void D1_ASeedDraggedOverAFieldGrowsAndIsSkippedAndHarvestedIntoTheBarn()
		{
			// the second field, uid 4
			_program.Run("tap cell 136,135");
			Assert.Contains("window RootUI/window/WindowCrops2(Clone)", _program.WaitFor("WindowCrops2"));
			// the window pans the camera to the field (from where another test left it): the seed is dragged once it is there
			Assert.Contains("world centre cell 136,135", _program.WaitFor("world centre cell 136,135", 3));
			// "#1" picks the first seed in the crops window's list; the drop target is a map cell,
			// which is why the camera had to be centred on it first.
			_program.Run("drag ItemsList/defaultItem(Clone)#1 cell 136,135");
			_program.Run("wait 0.5");
			// Planting changes the object's id in state while its uid stays 4: 3 (empty field)
			// becomes 104 (wheat).
			Assert.Equal(104, Obj(4).GetProperty("id").GetInt32());
			Assert.Contains("map obj_wheat(Clone) cell 136,135 PlantMediator", _program.Screen());

			_program.Run("tap cell 136,135");
			Assert.Contains("PopupSkip(Clone)/Header: Wheat", _program.WaitFor("PopupSkip"));
			// The skip's button finishes the growth at once, so the next tap on the field offers
			// the harvest.
			_program.Run("click PopupSkip(Clone)/Btn/Btn");
			_program.Run("wait 0.5");

			// Counted after the skip and before the harvest, so the difference is the harvest
			// alone: for example 10 wheat before gives 12 after.
			int wheat = Count(20);
			_program.Run("tap cell 136,135");
			Assert.Contains("PopupHarvest(Clone)", _program.WaitFor("PopupHarvest"));
			_program.Run("drag PopupHarvest(Clone)/Btn cell 136,135");
			// The count is checked as soon as the drop appears, so the wheat is credited before
			// the drop lands.
			Assert.Contains("window RootUI/drop/DropItem(Clone)", _program.WaitFor("DropItem"));
			// the recipe's 2 wheat, not the count the crops window showed
			Assert.Equal(wheat + 2, Count(20));
			// After the harvest the object at uid 4 has id 3 again, an empty field ready for
			// another seed.
			Assert.Equal(3, Obj(4).GetProperty("id").GetInt32());
			Assert.Contains("map obj_field(Clone) cell 136,135 FieldMediator", _program.WaitFor("cell 136,135 FieldMediator"));
		}

		[Fact]
		public void D6_ADragIconPlacedBeforeItIsBuiltStandsAtThatPointOfTheDragLayer()
		{
			// the serial craft's drag places the icon at the touch, then builds it
			var icon = Brirerix.app.AppData.Application.DI.GetInstance<Brirerix.controller.utils.DndIconCtrl>();
			// Position is set before Init; the assertion checks that Init keeps that point rather
			// than moving the icon.
			icon.Position = new UnityEngine.Vector3(40f, 30f, 0f);
			icon.Init(new Brirerix.items.ItemPoint(0, 20, 1));
			try { Assert.Equal(new UnityEngine.Vector3(40f, 30f, 0f), icon.Position); }
			finally { icon.Close(true); }
		}

		[Fact]
		public void D4_TrashClearedWithItsToolLeavesTheMapAndDropsItsAward()
		{
			_program.Run("tap cell 132,140");   // the stump uid 16 (the other stump, 7102, is locked)
			Assert.Contains("PopupTrash(Clone)/ItemPoint/TxtCount: 1", _program.WaitFor("PopupTrash"));
			int axes = Count(60), wood = Count(61);
			// Dragging the popup's tool onto the stump's cell spends one axe (id 60) and yields 2
			// wood (id 61).
			_program.Run("drag PopupTrash(Clone)/ItemPoint/Btn cell 132,140");
			Assert.Contains("window RootUI/drop/DropItem(Clone)", _program.WaitFor("DropItem"));
			Assert.DoesNotContain("map obj_stump(Clone) cell 132,140", _program.Screen());
			Assert.Equal(axes - 1, Count(60));
			Assert.Equal(wood + 2, Count(61));
			// The stump is checked for absence across the whole array, because Obj(16) would throw
			// once it is gone.
			Assert.DoesNotContain(_program.State().GetProperty("objects").EnumerateArray(), o => o.GetProperty("uid").GetInt32() == 16);
		}

		[Fact]
		public void D2_AFarmTapOpensTheAnimalWindowWhereAnAnimalIsBoughtAndACowIsFedSkippedAndCollected()
		{
			_program.Run("tap obj_cow_farm(Clone)");
			Assert.Contains("WindowAnimals(Clone)/Header: Cow farm", _program.WaitFor("WindowAnimals"));
			int coins = Count(2);
			// Buying takes two clicks: the normal price button, then the accept button that
			// replaces it.
			_program.Run("click PrefabBuy(Clone)/PrefabNormal(Clone)/Btn");
			_program.Run("click PrefabBuy(Clone)/PrefabAccept(Clone)/Btn");
			_program.Run("wait 0.5");
			// the first cow farm's price (shop price 10) for any of its animals
			Assert.Equal(coins - 10, Count(2));
			// The cow farm (uid 7) keeps its animals in state key "12"; only the start of that
			// text is compared.
			Assert.StartsWith("u8:2 i32:8 i32:1000", Obj(7).GetProperty("state").GetProperty("12").GetString());
			Assert.DoesNotContain("WindowError", _program.Screen());

			// the first cow (uid 8) fed from the feed button, skipped, then collected by a press on its row
			int feed = Count(73), milk = Count(18);
			// The feed button is dragged onto the collider of the first animal row; this spends
			// one feed (id 73) and starts a recipe on the cow, uid 8.
			_program.Run("drag FeedBtn/Btn Group/defaultItem(Clone)/Collider#1");
			Assert.Contains("PrefabProgress(Clone)/Btn/Btn", _program.WaitFor("PrefabProgress"));
			Assert.Equal(feed - 1, Count(73));
			Assert.Contains(_program.State().GetProperty("recipes").EnumerateArray(), r => r.GetProperty("object").GetInt32() == 8);
			_program.Run("click PrefabProgress(Clone)/Btn/Btn");
			_program.Run("wait 0.5");
			// Once the skip has finished the recipe, a click on the row collects it as one milk.
			_program.Run("click Group/defaultItem(Clone)#1");
			Assert.Contains("window RootUI/drop/DropItem(Clone)", _program.WaitFor("DropItem"));
			Assert.Equal(milk + 1, Count(18));
			_program.Run("click WindowAnimals(Clone)/BtnClose");
			// the client spent what the server charged
			Assert.Contains("MenuMain2(Clone)/CoinsShopBar/Text: " + (coins - 10) + "\n", _program.WaitFor("CoinsShopBar/Text: " + (coins - 10)));
		}
		/// <summary>
		/// Each case gives the crafter to tap, the window it opens and that window's header.
		/// </summary>
		[Theory]
		[InlineData("D6", "obj_bakery(Clone)", "WindowSerialCraft", "Bakery")]
		[InlineData("D7", "obj_juice_press(Clone)", "WindowGnomes", "Juice press")]
		public void D6_D7_ACrafterTapOpensItsWindowWithItsRecipes(string job, string crafter, string window, string header)
		{
			_program.Run("tap " + crafter);
			string screen = _program.WaitFor(window);
			// job is passed as the message of Assert.True, so a failing case reports whether it
			// was D6 or D7.
			Assert.True(screen.Contains(window + "(Clone)/Header: " + header), job);
			Assert.Contains(window + "(Clone)/RecipesList/defaultItem(Clone)", screen);
			_program.Run("click " + window + "(Clone)/BtnClose");
			// WaitFor returns the screen once the main menu shows, and by then the window must be
			// gone.
			Assert.DoesNotContain(window, _program.WaitFor("MenuMain2"));
		}
		[Fact]
		public void D7_ARecipeDraggedOntoAJuicePressSlotStartsAndIsSkippedAndHarvested()
		{
			_program.Run("tap obj_juice_press(Clone)");
			_program.WaitFor("WindowGnomes");
			int apples = Count(19), juice = Count(72);
			// The first recipe is dropped on the collider of the first slot; that recipe takes 2
			// apples and runs as a recipe on object 1100.
			_program.Run("drag WindowGnomes(Clone)/RecipesList/defaultItem(Clone)#1 SlotsList/defaultItem(Clone)/Collider#1");
			Assert.Contains("PrefabProgress(Clone)/Btn/Btn", _program.WaitFor("PrefabProgress"));
			Assert.Equal(apples - 2, Count(19));
			Assert.Contains(_program.State().GetProperty("recipes").EnumerateArray(), r => r.GetProperty("object").GetInt32() == 1100);
			_program.Run("click PrefabProgress(Clone)/Btn/Btn");
			_program.Run("wait 0.5");
			// After the skip, a click on the slot collects the result as one juice (id 72).
			_program.Run("click SlotsList/defaultItem(Clone)#1");
			Assert.Contains("window RootUI/drop/DropItem(Clone)", _program.WaitFor("DropItem"));
			Assert.Equal(juice + 1, Count(72));
			_program.Run("click WindowGnomes(Clone)/BtnClose");
		}
		[Fact]
		public void D6_ARecipeDroppedOnTheBakeryIsQueuedSkippedAndCollectedAndASlotIsBought()
		{
			// The bakery (uid 10) keeps its queue in state key "55"; the tests compare only the
			// prefix and suffix of that text.
			string Serial() => Obj(10).GetProperty("state").GetProperty("55").GetString();
			_program.Run("tap obj_bakery(Clone)");
			_program.WaitFor("WindowSerialCraft");
			int wheat = Count(20), bread = Count(38), diamonds = Count(1);
			// Dropping the recipe on the store hit box queues it; a bread recipe takes 3 wheat.
			_program.Run("drag WindowSerialCraft(Clone)/RecipesList/defaultItem(Clone) WindowSerialCraft(Clone)/StoreHitBox");
			Assert.Contains("CurrentRecipe/BtnSkip/Btn", _program.WaitFor("CurrentRecipe"));
			// bread (recipe 6) takes 3 wheat and is in work
			Assert.Equal(wheat - 3, Count(20));
			Assert.StartsWith("u8:1 ", Serial());
			_program.Run("click WindowSerialCraft(Clone)/CurrentRecipe/BtnSkip/Btn");
			_program.Run("wait 1");
			Assert.EndsWith("u8:0 u8:1 i16:6", Serial());
			// The finished bread is collected from the store list, not from the queue.
			_program.Run("click StoreList/defaultItem(Clone)#1");
			Assert.Contains("window RootUI/drop/DropItem(Clone)", _program.WaitFor("DropItem"));
			Assert.Equal(bread + 1, Count(38));
			// the third queue slot costs 5 diamonds (close_slots of the bakery)
			_program.Run("click WaitList/Renderers[2]/BuyPrefab(Clone)/PlusStatePrefab(Clone)/Btn");
			_program.Run("click CostStatePrefab(Clone)/BuyBtn");
			// Once the third slot is bought, the buy button moves on to the fourth renderer.
			Assert.Contains("WaitList/Renderers[3]/BuyPrefab(Clone)", _program.WaitFor("Renderers[3]/BuyPrefab"));
			Assert.Equal(diamonds - 5, Count(1));
			Assert.StartsWith("u8:0 i32:", Serial());
			Assert.Contains(" u8:1 u8:0 u8:0", Serial());
			_program.Run("click WindowSerialCraft(Clone)/BtnClose");
			// The spent diamonds and the opened slot stay in state, so the player is reloaded for
			// the tests that follow.
			Restart();
		}
		[Fact]
		public void D7_AJuicePressSlotOpenAtLevelTwoIsBoughtForItsCost()
		{
			// the third slot needs level 2 (crafting/parallel.xml): the debug window's XP, the level-up window
			_program.Run("key F1");
			_program.Run("wait 0.5");
			_program.Run("click defaultItem(Clone)=Resources");
			_program.Run("wait 0.5");
			// Two +10 XP clicks reach level 2.
			_program.Run("click StateButton(Clone)=+10 XP");
			_program.Run("click StateButton(Clone)=+10 XP");
			_program.Run("click StateButton(Clone)=Close");
			_program.Run("wait 0.5");
			// The shop is opened and closed only so that a window closes, which lets the level-up
			// window show.
			_program.Run("click BtnShop");
			_program.Run("wait 0.5");
			_program.Run("click WindowShop(Clone)/BtnClose");
			_program.WaitFor("WindowLevelUp");
			_program.Run("click WindowLevelUp(Clone)/BtnContinue");
			Assert.Contains("MenuMain2(Clone)/TxtLevel: 2", _program.WaitFor("TxtLevel: 2"));

			_program.Run("tap obj_juice_press(Clone)");
			_program.WaitFor("WindowGnomes");
			int diamonds = Count(1);
			// A slot unlocked by the level shows a buy prefab; its accept button shows the cost of
			// 5 diamonds before it is clicked.
			_program.Run("click SlotsList/defaultItem(Clone)/PrefabBuy(Clone)/PrefabNormal(Clone)/Btn");
			Assert.Contains("PrefabAccept(Clone)/Cost/TxtCount: 5", _program.WaitFor("PrefabAccept"));
			_program.Run("click PrefabBuy(Clone)/PrefabAccept(Clone)/Btn");
			_program.Run("wait 0.5");
			Assert.DoesNotContain("PrefabBuy", _program.Screen());
			Assert.Equal(diamonds - 5, Count(1));
			// The juice press (uid 11) keeps its slots in state key "54".
			Assert.Contains(" u8:2 u8:0", Obj(11).GetProperty("state").GetProperty("54").GetString());
			_program.Run("click WindowGnomes(Clone)/BtnClose");

			// The level gained here would break the tests that assume level 1, so the player is
			// reloaded.
			Restart();
		}
		[Fact]
		public void D3_ARipeTreeIsCollectedAndRespawnsThenItsSkipMakesItRipeAgain()
		{
			// the wild apple tree, uid 20, ripe
			int apples = Count(19);
			// A ripe tree is collected by the tap itself, without a popup, giving 2 apples.
			_program.Run("tap cell 126,130");
			Assert.Contains("window RootUI/drop/DropItem(Clone)", _program.WaitFor("DropItem"));
			Assert.Equal(apples + 2, Count(19));
			Assert.StartsWith("u8:2 ", Obj(20).GetProperty("state").GetProperty("7").GetString());

			// The second tap finds the tree respawning and offers the skip instead.
			_program.Run("tap cell 126,130");
			Assert.Contains("PopupSkip(Clone)/Header: Wild apple tree", _program.WaitFor("PopupSkip"));
			_program.Run("click PopupSkip(Clone)/Btn/Btn");
			_program.Run("wait 0.5");
			Assert.Equal("u8:1 i32:0", Obj(20).GetProperty("state").GetProperty("7").GetString());
			Assert.DoesNotContain("PopupSkip", _program.Screen());
		}

		/// <summary>
		/// Reads only the state left by the program's start and sends no commands.
		/// </summary>
		[Fact]
		public void D8_ThePlantsStartedAtInitRunRecipesOfTheirObjectsOnUidsFromOneCounter()
		{
			JsonElement state = _program.State();
			var wheat = state.GetProperty("recipes").EnumerateArray().First(r => r.GetProperty("object").GetInt32() == 3 && r.GetProperty("recipeId").GetInt32() == 1);
			// recipe 1 takes 60 s; the timer's uid is taken first, then the recipe's
			Assert.Equal(60, wheat.GetProperty("finish").GetInt32() - wheat.GetProperty("start").GetInt32());
			// The timer's uid is taken before the recipe's from the same counter, so a timerUid of
			// 41 gives the recipe uid 42.
			Assert.Equal(wheat.GetProperty("timerUid").GetInt32() + 1, wheat.GetProperty("uid").GetInt32());
			// The counter has passed every uid handed out, this recipe's included.
			Assert.True(state.GetProperty("lastTimerUid").GetInt32() >= wheat.GetProperty("uid").GetInt32());
			Assert.Contains("map obj_wheat(Clone) cell 139,132 PlantMediator", _program.Screen());
		}
		[Fact]
		public void D5_AWorkshopWithWaitingTasksStartsTheFirstOnItsInit()
		{
			// the workshop, uid 12, came with recipes 91 and 92 (nails) waiting
			var tasks = _program.State().GetProperty("recipes").EnumerateArray().Where(r => r.GetProperty("object").GetInt32() == 12).ToList();
			Assert.Equal(1, tasks.Single(r => r.GetProperty("uid").GetInt32() == 91).GetProperty("state").GetInt32());
			Assert.Equal(0, tasks.Single(r => r.GetProperty("uid").GetInt32() == 92).GetProperty("state").GetInt32());
			// The timer uid is read from the first of the workshop's recipes in state order and
			// must appear in the workshop's own state text.
			int timer = tasks[0].GetProperty("timerUid").GetInt32();
			Assert.StartsWith($"i32:0 u8:11 i32:{timer} ", Obj(12).GetProperty("state").GetProperty("1").GetString());
			Assert.Contains("map obj_workshop(Clone) cell 153,139 CraftingMediator CraftObjectModel", _program.Screen());
		}
	}
}
