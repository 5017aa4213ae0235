using System.Linq;
using System.Text.Json;
using Xunit;

namespace Brirerix.Tests
{
	// Issue 23: orders, quests and the mailbox, run from the main screen.
	[Collection("Program")]
	public class MetaTests
	{
		readonly ProgramFixture _program;
		public MetaTests(ProgramFixture program) { _program = program; }

		string Run(string line) => _program.Run(line);

		int Count(int type, int id) => _program.State().GetProperty("resources").EnumerateArray()
			.Where(r => r.GetProperty("type").GetInt32() == type && r.GetProperty("id").GetInt32() == id)
			.Select(r => r.GetProperty("count").GetInt32()).FirstOrDefault();

		string Slot(int i) => _program.State().GetProperty("orders").GetProperty("items")[i].GetString();

		[Fact]
		public void F1_TheDeskShowsTheOrderWhichIsPerformedAndItsAwardCollected()
		{
			int wheat = Count(0, 20), coins = Count(0, 2);
			Run("tap obj_order_desk(Clone)");
			string screen = _program.WaitFor("WindowOrders2(Clone)/OrderInfo/StateAvailable/BtnComplete");
			Assert.Contains("StateAvailable/ItemsList/defaultItem(Clone)/NormalState/Item/TxtCount: " + wheat + "/3", screen);
			Assert.Contains("StateAvailable/RewardList/defaultItem(Clone)/TxtCount: 12", screen);
			Run("click StateAvailable/BtnComplete");
			Run("wait 0.5");
			Assert.Equal(wheat - 3, Count(0, 20));
			Assert.StartsWith("i16:1 bool:1 i32:0 u8:4 ", Slot(0));
			Run("click WindowOrders2(Clone)/BtnClose");
			Run("wait 0.5");
			Run("tap obj_order_desk(Clone)");
			Run("wait 1");
			Assert.Equal(coins + 12, Count(0, 2));
			Assert.StartsWith("i16:1 bool:1 i32:0 u8:0 ", Slot(0));
			Assert.DoesNotContain("WindowError", _program.Screen());
		}

		[Fact]
		public void F2_TheQuestListOpensAQuestWhoseTargetIsShownAndAReadyOneIsCompleted()
		{
			Run("click BtnQuest/Btn");
			_program.WaitFor("WindowQuestList(Clone)/Head: Quests");
			Run("click Normal(Clone)");
			string screen = _program.WaitFor("WindowQuest(Clone)/TaskList");
			Assert.Contains("Proccess(Clone)/Count: 0/5", screen);
			Assert.Contains("AwardList/defaultItem(Clone)/TxtCount: 30", screen);
			Run("click Proccess(Clone)/BtnSearch");
			Assert.Contains("PickoutClick(Clone)", _program.WaitFor("PickoutClick(Clone)"));
			Run("click PickoutClick(Clone)/BtnClose");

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

		[Fact]
		public void F6_NewsShowsTheMessageWhichIsReadAndItsAwardTaken()
		{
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
	}
}
