using Brirerix.app;
using Xunit;

namespace Brirerix.Tests
{
	public partial class OptionsTests
	{
		// J1 Level1's end: the new player's next order (1 bread) comes to order slot 2, which opens at level 1 (503); with
		// the bakery repaired, the fields sown and a bread in the store (tutorials off), Level1 skips to its last step: the
		// desk's window with that order selected, completed (504), its award (508) brings level 2 and Level1 ends (4505);
		// Level2 then starts and its picked-out shop good (a field) is taken under the tutorial's lock and bought (900).
		[Fact]
		public void J1_Level1sLastStepPerformsTheBreadOrderTheNewPlayerGetsAtLevel1AndEndsOnLevel2()
		{
			try
			{
				Restart("player new");
				DebugWindow("Resources", "click StateButton(Clone)=+10 XP", "click StateButton(Clone)=Close", "click BtnShop", "wait 1", "click WindowShop(Clone)/BtnClose");
				_program.WaitFor("WindowLevelUp(Clone)/BtnContinue");
				_program.Run("click WindowLevelUp(Clone)/BtnContinue");
				_program.Run("wait 1");
				Assert.EndsWith(" u8:1 u8:0 u16:38 i32:1", _program.State().GetProperty("orders").GetProperty("items")[1].GetString());
				_program.Run("tap obj_bakery_broken(Clone)");
				_program.WaitFor("map obj_bakery(Clone)", 3);
				foreach (string cell in new[] { "136,135", "136,132" })
				{
					_program.Run("tap cell " + cell);
					_program.Run("wait 1");
					_program.Run("drag ItemsList/defaultItem(Clone)#1 cell " + cell);
					_program.Run("wait 2");
				}
				DebugWindow("Console", "type item.addr 38 1", "key KeypadEnter", "key F1", "wait 1");
				Assert.Equal(1, _program.Resource(38));
				Settings.EnableTutorials = true;
				_program.Run("server error 100 another login");
				_program.WaitFor("WindowError(Clone)/BtnNext", 3);
				Assert.Contains("[server] data 4503 TutorialStart", Printed("click WindowError(Clone)/BtnNext", "wait 6"));
				_program.WaitFor("Fill orders to earn coins.", 15);
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.WaitFor("PickoutClick", 3);
				_program.Run("tap obj_order_desk(Clone)");
				string screen = _program.WaitFor("BtnComplete", 3);
				Assert.Contains("StateAvailable/ItemsList/defaultItem(Clone)/NormalState/Item/TxtCount: 1/1", screen);
				Assert.Contains("StateAvailable/RewardList/defaultItem(Clone)/TxtCount: 20", screen);
				_program.Run("click WindowOrders2(Clone)/OrderInfo/StateAvailable/BtnComplete");
				_program.WaitFor("Fill orders to earn coins.", 5);
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.WaitFor("PickoutClick", 3);
				string log = Printed("tap obj_order_desk(Clone)", "wait 8");
				Assert.Contains("[server] data 4505 TutorialComplete", log);
				Assert.DoesNotContain("appError", log);
				Assert.Contains("WindowLevelUp(Clone)/LevelText: 2", _program.Screen());
				_program.Run("click WindowLevelUp(Clone)/BtnContinue");
				_program.WaitFor("Buy things in the shop.", 10);
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.WaitFor("PickoutClickRightBottom", 3);
				_program.Run("click BtnShop");
				_program.WaitFor("PickoutClickRightTop", 3);
				_program.Run("click PrefabGoodsMenu(Clone)/Content/defaultItem(Clone)=Field");
				Assert.Contains("mode Move", _program.WaitFor("WindowMapEditor", 3));
				Assert.DoesNotContain("appError", Printed("click BuyButton/Btn", "wait 1"));
			}
			finally
			{
				Settings.EnableTutorials = false;
				Restart("player");
			}
		}
	}
}
