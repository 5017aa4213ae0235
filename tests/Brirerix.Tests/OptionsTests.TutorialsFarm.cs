/*
 * Drives the running game with scripted commands through the farm tutorials of a new player. The
 * player is first prepared with tutorials off; then tutorials are switched on and a forced
 * re-login is confirmed, after which the log must show TutorialStart. Each stage waits for a
 * bubble text or pickout, performs the tap, click or drag, and checks the server log for
 * completion and start lines and the running tutorial key.
 */
using Brirerix.script;
using Xunit;

namespace Brirerix.Tests
{
	public partial class OptionsTests
	{
		// J1: the new player at level 3 with six fields (Level2 skips) gets Trees (its tree bed), then Juice (the press in the
		// shop, bought through the good's row under the lock); at level 6 CowsBuild repairs the broken farm and feedmill
		// (trashes with a modificator), then CowsBuy starts (the cow a shop good); its end and a level-up to 7 start BalancerBuild.
		[Fact]
		public void J1_TreesJuiceCowsBuildCowsBuyAndBalancerBuildStartWhenTheirConditionsHoldAndRunOnThePlayersActions()
		{
			Restart("player new");
			try
			{
				// Levels, coins and fields are given while tutorials are still off, so none of it
				// runs under a tutorial.
				LevelUps(3);
				DebugWindow("Resources", "click StateButton(Clone)=+100 000 Coins", "click StateButton(Clone)=Close");
				BuyFields(3);
				Assert.Equal(3, _program.State().GetProperty("level").GetInt32());
				Settings.EnableTutorials = true;
				_program.Run("server error 100 another login");
				_program.WaitFor("WindowError(Clone)/BtnNext", 3);
				Assert.Contains("[server] data 4503 TutorialStart", Printed("click WindowError(Clone)/BtnNext", "wait 8"));
				Assert.Equal("Trees Juice", Startable());
				_program.WaitFor("Trees give fruit again and again.", 5);
				// under the tutorial's lock the debug window's rows still switch (ALWAYS_INTERACTIVE)
				DebugWindow("Resources");
				Assert.Contains("StateButton(Clone): LevelUp", _program.Screen());
				_program.Run("click StateButton(Clone)=Close");
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.Run("wait 2");
				// The tap opens WindowCrops2 with the apple-seed pickout, and dragging the first
				// list item onto the same cell ends Trees and starts Juice within one log.
				_program.Run("tap cell 134,128");
				Assert.Contains("PickoutDNDSeedApple", _program.WaitFor("WindowCrops2", 3));
				string log = Printed("drag ItemsList/defaultItem(Clone)#1 cell 134,128", "wait 3");
				Assert.Contains("[server] data 4505 TutorialComplete", log);
				Assert.Contains("[server] data 4503 TutorialStart", log);
				_program.WaitFor("Buy things in the shop.", 5);
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.Run("wait 5");
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.WaitFor("PickoutClickRightBottom", 3);
				_program.Run("click BtnShop");
				_program.WaitFor("PickoutClickRightTop", 3);
				// The good is picked by its visible text, and the purchase must place
				// obj_juice_press at cell 150,129.
				_program.Run("click PrefabGoodsMenu(Clone)/Content/defaultItem(Clone)=Juice press");
				_program.WaitFor("BuyButton", 3);
				Assert.Contains("[server] data 900", Printed("click BuyButton/Btn", "wait 2"));
				Assert.Contains("obj_juice_press(Clone) cell 150,129", _program.WaitFor("Buy things in the shop.", 3));
				_program.Run("click BubbleWindow(Clone)/BtnNext");

				// Three more level-ups and a wait must end Juice and start CowsBuild, whose key is
				// then checked as the running one.
				log = LevelUps(3) + Printed("wait 10");
				Assert.Contains("[server] data 4505 TutorialComplete", log);
				Assert.Contains("[server] data 4503 TutorialStart", log);
				Assert.Equal("CowsBuild", Get<ScriptProxy>().RunningTutorialKey);
				_program.WaitFor("Cows give milk when fed.", 10);
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.Run("wait 2");
				// The repair is checked twice: by the data 213 line, and by obj_cow_farm appearing
				// at cell 144,136 with its FarmMediator.
				Assert.Contains("[server] data 213", Printed("tap obj_cow_farm_broken(Clone)", "wait 1"));
				Assert.Contains("obj_cow_farm(Clone) cell 144,136 FarmMediator", _program.WaitFor("Cows give milk when fed.", 3));
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.WaitFor("The feed mill makes cow feed.", 10);
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.Run("wait 2");
				// Repairing the feed mill ends CowsBuild, so CowsBuy is the running tutorial
				// afterwards.
				log = Printed("tap obj_feedmill_broken(Clone)", "wait 8");
				Assert.Contains("[server] data 4505 TutorialComplete", log);
				Assert.Contains("[server] data 4503 TutorialStart", log);
				Assert.Equal("CowsBuy", Get<ScriptProxy>().RunningTutorialKey);
				Assert.Contains("obj_feedmill(Clone) cell 150,134", _program.WaitFor("Cows give milk when fed.", 5));
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.Run("wait 2");
				_program.Run("tap obj_cow_farm(Clone)");
				_program.WaitFor("PrefabNormal(Clone)/Btn", 3);
				// The cow takes two clicks, the normal button and then the accept button; only the
				// accept click is checked for the data 217 line.
				_program.Run("click PrefabBuy(Clone)/PrefabNormal(Clone)/Btn");
				Assert.Contains("[server] data 217", Printed("click PrefabBuy(Clone)/PrefabAccept(Clone)/Btn", "wait 2"));
				Assert.Contains("PickoutDNDFeedCow", _program.Screen());
				_program.Run("drag FeedBtn/Btn Group/defaultItem(Clone)/Collider#1");
				_program.Run("wait 1");
				_program.Run("click WindowAnimals(Clone)/BtnClose");
				_program.WaitFor("Cows give milk when fed.", 5);
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				// One level-up and a long wait must end CowsBuy and leave BalancerBuild running,
				// with "BalancerBuild Trash" as the startable set.
				log = LevelUps(1) + Printed("wait 25");
				Assert.Contains("[server] data 4505 TutorialComplete", log);
				Assert.Contains("[server] data 4503 TutorialStart", log);
				Assert.Equal("BalancerBuild Trash", Startable());
				Assert.Equal("BalancerBuild", Get<ScriptProxy>().RunningTutorialKey);
			}
			finally
			{
				// Runs even after a failed assertion, so the program is left with tutorials off
				// and the default player.
				Settings.EnableTutorials = false;
				Restart("player");
			}
		}
	}
}
