/*
 * Runs two barn tutorials, one after the other, on a freshly built level-2 player, checking each
 * step against the screen, the messages the server receives and the player state it records. Setup
 * goes through debug windows and console commands before tutorials are switched on. A server error
 * then restarts the client. Each tutorial starts from a tap on the barn and is stepped through its
 * bubbles. The finally block switches tutorials off and restarts on the default player, even when
 * an assert fails.
 */
using Brirerix.script;
using Xunit;

namespace Brirerix.Tests
{
	public partial class OptionsTests
	{
		// J1: the new player at level 2 with six fields (Level2 skips) and a full barn: nothing starts at init; the barn's
		// window starts StorageUpgrade (the upgrade of the full barn charges the coins only, the two nails it lacks not),
		// then, the barn full again, StorageSell, whose pickout over the first item opens the sell window (option 52).
		[Fact]
		public void J1_AFullBarnsWindowStartsStorageUpgradeThenStorageSellWhoseStepsRunToTheirEnds()
		{
			Restart("player new");
			DebugWindow("Resources", "click StateButton(Clone)=+100 000 Coins", "click StateButton(Clone)=Close");
			LevelUps(2);
			BuyFields(3);
			DebugWindow("Console", "type item.add 0/20/50", "click SubmitBtn", "key F1");
			// Tutorials are switched on only after the setup commands, and the finally block
			// switches them off again so that later tests run without them.
			Settings.EnableTutorials = true;
			try
			{
				// The error window's button reloads the client, so the checks below run on a fresh
				// start with tutorials enabled.
				_program.Run("server error 100 another login");
				_program.WaitFor("WindowError(Clone)/BtnNext", 3);
				_program.Run("click WindowError(Clone)/BtnNext");
				_program.WaitFor("MenuMain2(Clone)/BtnOptions", 20);
				_program.Run("wait 2");
				// An empty result means no tutorial can start yet; the barn tap below is what
				// makes StorageUpgrade startable.
				Assert.Equal("", Startable());
				Assert.Contains("[server] data 4503 TutorialStart", Printed("tap obj_barn(Clone)", "wait 1"));
				Assert.Equal("StorageUpgrade", Startable());
				Assert.Contains("map obj_hero_gingerbread(Clone) cell 141,140", _program.WaitFor("The barn keeps your goods.", 10));
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.Run("wait 0.5");
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.WaitFor("PickoutClick", 3);
				// The coins are read before the upgrade so the charge can be checked as a
				// difference: 100200 before means 100150 is expected after.
				int coins = _program.Resource(2);
				Assert.Contains("[server] data 2 UpgradeStorage", Printed("click WindowStorage(Clone)/BtnUpgrade", "wait 1"));
				Assert.Equal(1, _program.State().GetProperty("storage").GetProperty("1").GetInt32());
				Assert.Equal(1, _program.Resource(80));
				Assert.Equal(coins - 50, _program.Resource(2));
				_program.WaitFor("The barn keeps your goods.", 5);
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.Run("wait 0.5");
				Assert.Contains("[server] data 4505 TutorialComplete", Printed("click BubbleWindow(Clone)/BtnNext", "wait 18"));

				// The added items fill the barn again, which is what lets the barn tap start the
				// second tutorial.
				DebugWindow("Console", "type item.add 0/20/30", "click SubmitBtn", "key F1");
				Assert.Contains("[server] data 4503 TutorialStart", Printed("tap obj_barn(Clone)", "wait 1"));
				_program.WaitFor("The barn keeps your goods.", 10);
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.Run("wait 0.5");
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.WaitFor("PickoutClick", 3);
				// "#1" picks the first item in the storage list, which the next assert expects to
				// be Wheat.
				_program.Run("click ItemsCompScrollList/defaultItem(Clone)#1");
				Assert.Contains("WindowSeller(Clone)/TxtName: Wheat", _program.WaitFor("WindowSeller", 3));
				Assert.Equal("01", Option(52));
				_program.Run("click BtnSell/Btn");
				_program.Run("click WindowStorage(Clone)/BtnClose");
				_program.WaitFor("The barn keeps your goods.", 5);
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.Run("wait 0.5");
				Assert.Contains("[server] data 4505 TutorialComplete", Printed("click BubbleWindow(Clone)/BtnNext", "wait 18"));
			}
			finally
			{
				// Restored in finally so a failed step does not leave tutorials on for other
				// tests.
				Settings.EnableTutorials = false;
				Restart("player");
			}
		}
	}
}
