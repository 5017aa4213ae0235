using Brirerix.controller.app;
using Brirerix.gui;
using Brirerix.gui.core;
using Xunit;

namespace Brirerix.Tests
{
	public partial class OptionsTests
	{
		// J1 BalancerBuild, AcademyUpgrade: the new player at level 10 (tutorials off) has their starts (after Trees, Juice and
		// CowsBuild, whose starts hold first; no academy card opened, so 18 and 72 upgrade free); the broken tent and academy are
		// repaired by a tap (214, 213), as the tutorials wait for; under a lock the card a pickout opens is clicked, no other.
		// BalancerUnpack, AcademyAward: the player of player.json at level 2 with a field bought (Level2's next field is dearer
		// than its coins) gets BalancerUnpack (its box) after init, then AcademyAward (the chest).
		[Fact]
		public void J1_BalancerAndAcademyTutorialsStartWhenTheirConditionsHoldAndTheirRepairsAndCardsRunUnderTheLock()
		{
			try
			{
				Restart("player new");
				LevelUps(10);
				_program.Run("click WindowMaxLvl(Clone)/BtnClose");
				Assert.Equal("Trees Juice CowsBuild BalancerBuild AcademyBuild Trash", Startable());
				Assert.Contains("[server] data 213 ModifyGameObj", Printed("tap obj_tent_broken(Clone)", "wait 1"));
				Assert.Contains("[server] data 213 ModifyGameObj", Printed("tap obj_academy_broken(Clone)", "wait 1"));
				Assert.Contains("map obj_tent(Clone) cell 130,136", _program.Screen());
				Assert.Equal("Trees Juice CowsBuild AcademyBuild Trash", Startable());
				_program.Run("tap obj_academy(Clone)");
				_program.WaitFor("WindowJournalRecipe", 2);
				Get<ILockCmds>().Lock(-28, false);
				Get<UIInteractiveSystem>().AddInteractive(UILinks.ACADEMY_CARD + 18);
				try
				{
					_program.Run("click CardPrefab(Clone)=Juice");
					Assert.DoesNotContain("WindowUpgradeRecipe", _program.WaitFor("WindowUpgradeRecipe", 1));
					_program.Run("click CardPrefab(Clone)=Milk");
					Assert.Contains("WindowUpgradeRecipe(Clone)/Card/TxtName: Milk", _program.WaitFor("WindowUpgradeRecipe", 2));
				}
				finally
				{
					Get<UIInteractiveSystem>().RemoveInteractive(UILinks.ACADEMY_CARD + 18);
					Get<ILockCmds>().Unlock(-28, false);
				}
				_program.Run("click WindowUpgradeRecipe(Clone)/BtnClose");
				_program.Run("wait 0.5");
				_program.Run("click WindowJournalRecipe(Clone)/BtnClose");

				Restart("player");
				LevelUps(1);
				BuyFields(1);
				Settings.EnableTutorials = true;
				_program.Run("server error 100 another login");
				_program.WaitFor("WindowError(Clone)/BtnNext", 3);
				Assert.Contains("[server] data 4503 TutorialStart", Printed("click WindowError(Clone)/BtnNext", "wait 8"));
				Assert.Equal("BalancerUnpack AcademyUpgrade", Startable());
				string screen = _program.WaitFor("PickoutClick", 5);
				Assert.Contains("map obj_hero_gypsy(Clone)", screen);
				_program.Run("tap obj_box_stand(Clone)");
				Assert.Contains("StateBoxes", _program.WaitFor("Esmeralda needs baskets of goods.", 3));
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.Run("wait 0.5");
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.Run("wait 1");
				Assert.Contains("[server] data 2102 BoxStartCraft", Printed("click StartPrefab(Clone)/Btn", "wait 1"));
				_program.Run("click SkipPrefab(Clone)/ItemPoint/Btn");
				_program.Run("wait 3");
				for (int i = 0; i < 4; i++)
				{
					_program.Run("click StateCardReceive(Clone)/Btn");
					_program.Run("wait 1");
				}
				_program.Run("click StateStatistic(Clone)/BtnContinue");
				_program.WaitFor("Esmeralda needs baskets of goods.", 3);
				string log = Printed("click BubbleWindow(Clone)/BtnNext", "wait 8");
				Assert.Contains("[server] data 4505 TutorialComplete", log);
				Assert.Contains("[server] data 4503 TutorialStart", log);
				_program.WaitFor("Open the chest for prizes.", 5);
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.WaitFor("PickoutClick", 2);
				Assert.Contains("[server] data 2803 AcademyOpenBox", Printed("tap obj_academy_chest(Clone)", "wait 2"));
				Assert.Contains("WindowAcademyAward(Clone)", _program.Screen());
			}
			finally
			{
				Settings.EnableTutorials = false;
				Restart("player");
			}
		}
	}
}
