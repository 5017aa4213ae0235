/*
 * Drives the running program shared through ProgramFixture with text commands (key, click on a
 * name path, type, wait, server push). Results are read back from the screen dump, the JSON state,
 * resource counts and instances taken from the app's DI container. The debug window opens with F1,
 * a section is chosen by its row label, and console lines are typed and submitted. Tests in the
 * "Program" collection see the same program, so several of them undo their resource changes or
 * restart the player before they end.
 */
using System.Linq;
using System.Text.Json;
using Xunit;

namespace Brirerix.Tests
{
	// The debug window, its console, the service channel, Google and server pushes (K1, B4, B3, G4, G9, G11).
	[Collection("Program")]
	public class DebugTests
	{
		readonly ProgramFixture _program;
		public DebugTests(ProgramFixture program) { _program = program; }

		/// <summary>
		/// Click-target prefixes for a row of the debug list and for a state button; the label text
		/// follows each prefix.
		/// </summary>
		const string Row = "defaultItem(Clone)=", Btn = "StateButton(Clone)=";

		/// <summary>
		/// The current count of the resource with this id: the tests use 1 for diamonds, 2 for
		/// coins and 20 for wheat.
		/// </summary>
		int Res(int id) => _program.Resource(id);

		/// <summary>
		/// F1 toggles the window, so it is pressed only when the menu is not already on screen. The
		/// section row is clicked once the menu has appeared.
		/// </summary>
		void Open(string section)
		{
			const string menu = "DebugWindow2(Clone)/List/List/defaultItem(Clone)/StateButton(Clone): Resources";
			if (!_program.Screen().Contains(menu)) _program.Run("key F1");
			Assert.Contains(menu, _program.WaitFor(menu, 2));
			_program.Run("click " + Row + section);
		}

		/// <summary>
		/// Submits one console line and gives the screen after a short wait, so that the command's
		/// answer is already shown.
		/// </summary>
		string Console(string line)
		{
			_program.Run("type " + line);
			_program.Run("click SubmitBtn");
			_program.Run("wait 0.2");
			return _program.Screen();
		}

		[Fact]
		public void K1_DebugWindowRunsResourcesStatTimeAndKeys()
		{
			int coins = Res(2);
			Open("Resources");
			// The +100 000 Coins button adds 100000 to resource 2, and the Stat page then shows
			// the new total.
			_program.Run("click " + Btn + "+100 000 Coins");
			_program.Run("wait 0.2");
			Assert.Equal(coins + 100000, Res(2));
			_program.Run("click " + Row + "Stat");
			Assert.Contains("StateProperty(Clone)/Value: " + (coins + 100000), _program.Screen());

			_program.Run("click " + Row + "Time");
			_program.Run("click " + Btn + "Time x2");
			// The program runs in the test's process, so its time scale is read from
			// UnityEngine.Time directly.
			Assert.Equal(2f, UnityEngine.Time.timeScale);
			_program.Run("click " + Btn + "Time Reset");
			Assert.Equal(1f, UnityEngine.Time.timeScale);
			int future = _program.State().GetProperty("future").GetInt32();
			_program.Run("click " + Btn + "+10 sec");
			_program.Run("wait 0.2");
			// The "+10 sec" button moves the state's "future" value forward by 10.
			Assert.Equal(future + 10, _program.State().GetProperty("future").GetInt32());

			// Starting from 1, KeypadPlus doubles the scale to 2. Two KeypadMinus presses halve it
			// to 1 and then 0.5. Pause sets 0, and a second Pause returns to 1, not to the earlier
			// 0.5.
			_program.Run("key KeypadPlus");
			Assert.Equal(2f, UnityEngine.Time.timeScale);
			_program.Run("key KeypadMinus");
			_program.Run("key KeypadMinus");
			Assert.Equal(0.5f, UnityEngine.Time.timeScale);
			_program.Run("key Pause");
			Assert.Equal(0f, UnityEngine.Time.timeScale);
			_program.Run("key Pause");
			Assert.Equal(1f, UnityEngine.Time.timeScale);

			Open("Console");
			// Removing the 100000 coins returns the count to its start for the tests that follow.
			Console("item.addc -100000");
			Assert.Equal(coins, Res(2));
			_program.Run("key F1");
			Assert.DoesNotContain("DebugWindow2", _program.Screen());
		}

		[Fact]
		public void K1_ConsoleRunsCommandsAndAnswersUnknownOrBadOnes()
		{
			int diamonds = Res(1);
			Open("Console");
			// "item.addd 7" adds 7 of item 1, and the console answers with the credited item line.
			string screen = Console("item.addd 7");
			Assert.Contains("Text: Зачисленны итемки на склад Item:: type=0 id=1 count=7", screen);
			Assert.Equal(diamonds + 7, Res(1));
			Assert.Contains("Text: Unknown command nosuch", Console("nosuch"));
			// An unknown command and a malformed argument each answer with their own console line
			// instead of failing.
			Assert.Contains("Text: uncorrect params", Console("item.add 0/1"));
			int wheat = Res(20);
			// "item.addr" takes an item id and a count, here 2 of item 20.
			Assert.Contains("Text: Зачисленны итемки на склад Item:: type=0 id=20 count=2", Console("item.addr 20 2"));
			Assert.Equal(wheat + 2, Res(20));
			// A negative count takes the wheat away again.
			Console("item.addr 20 -2");
			// A count that is not a number answers with a FormatException line.
			Assert.Contains("Text: FormatException", Console("item.addd seven"));
			// The 7 diamonds are taken back, so the diamond count is as it was before the test.
			Console("item.addd -7");
			Assert.Equal(diamonds, Res(1));
			// "clr" clears the console output, so the earlier "Unknown command" line is gone.
			Console("clr");
			Assert.DoesNotContain("Unknown command", _program.Screen());
			_program.Run("click " + Btn + "Close");
			Assert.DoesNotContain("DebugWindow2", _program.Screen());
		}

		[Fact]
		public void K1_UtilsErrorsGoToTheLogAndAServerErrorFromTheOpenConsoleReloadsToTheMainScreen()
		{
			Open("Utils");
			// ToggleMap hides the map's object lines from the screen dump, and a second click
			// shows them again.
			_program.Run("click " + Btn + "ToggleMap");
			Assert.DoesNotContain("\nmap ", _program.Screen());
			_program.Run("click " + Btn + "ToggleMap");
			Assert.Contains("\nmap ", _program.Screen());
			// The button raises an exception whose message then appears in the console log.
			_program.Run("click " + Btn + "unhandled error");
			Open("Console");
			Assert.Contains("Text: Exception: А ну иди сюда...", _program.Screen());
			// The console stays open through the reload: the new start's log must not reach it.
			_program.Run("type serverError");
			// KeypadEnter submits the typed line, as SubmitBtn does.
			_program.Run("key KeypadEnter");
			Assert.Contains("WindowError(Clone)/Description: Something went wrong.", _program.WaitFor("WindowError", 3));
			_program.Run("click WindowError(Clone)/BtnNext");
			string screen = _program.Screen();
			// Polls at most 120 times, 0.25 apart, until the main menu is shown with neither the
			// preloader nor the error window.
			for (int i = 0; i < 120 && (!screen.Contains("MenuMain2") || screen.Contains("Preloader/") || screen.Contains("WindowError")); i++)
			{
				_program.Run("wait 0.25");
				screen = _program.Screen();
			}
			Assert.Contains("RootUI/main_menu/MenuMain2", screen);
			Assert.DoesNotContain("WindowError", screen);
			Assert.DoesNotContain("DebugWindow2", screen);
		}

		[Fact]
		public void B3_GoogleIsMissingAndTheLinkConfirmRunsOnTheServersReplies()
		{
			_program.Run("click BtnOptions");
			// Google is unavailable, so the option stays off even after it is clicked.
			Assert.Contains("BtnGoogle/ProtoDeselected(Clone)/Text: Google Play: off", _program.WaitFor("Google Play", 2));
			_program.Run("click BtnGoogle/ProtoDeselected(Clone)");
			Assert.Contains("BtnGoogle/ProtoDeselected(Clone)/Text: Google Play: off", _program.Screen());
			_program.Run("click WindowOptions(Clone)/BtnClose");
			Assert.DoesNotContain("WindowOptions", _program.Screen());
			Open("Tmp");
			_program.Run("click " + Btn + "GoogleAuth");
			_program.Run("click " + Btn + "GoogleSignOut");
			Open("Console");
			string screen = _program.Screen();
			// The sign-in, sign-out and normal-auth commands write their outcomes to the log shown
			// in the console.
			Assert.Contains("Text: CmdSignInGoogle::Fail AuthType=NoSilent failMessage=!GoogleAuthInstance.IsAvaible", screen);
			Assert.Contains("Text: CmdSignOutGoogle::Complete", screen);
			Assert.Contains("Text: CmdNormalAuthGoogle::OnSignInFailed failMessage=!GoogleAuthInstance.IsAvaible", screen);
			_program.Run("key F1");

			// Takes the Google commands from the app's container so that linking can be run
			// without the platform.
			var google = app.AppData.Application.DI.GetInstance<controller.google.IGoogleCmds>();
			google.LinkAccount("google-mine", "token", null, true);
			_program.Run("wait 0.3");
			// The state's googleId holds the linked id once the server's reply has been handled.
			Assert.Equal("google-mine", _program.State().GetProperty("googleId").GetString());
			// The id owns another profile: the profile window asks; cancel keeps this one.
			google.LinkAccount("google-other", "token", null, true);
			Assert.Contains("WindowProfile(Clone)/BtnLinkCancel", _program.WaitFor("BtnLinkCancel", 2));
			_program.Run("click BtnLinkCancel");
			_program.Run("wait 0.3");
			Assert.DoesNotContain("WindowProfile", _program.Screen());
			Assert.Equal("google-mine", _program.State().GetProperty("googleId").GetString());
			// After the cancel, no link is left pending and the first id is kept.
			Assert.Equal(JsonValueKind.Null, _program.State().GetProperty("googleLinking").ValueKind);
		}

		[Fact]
		public void G4_G11_ServerPushesReachTheirHandlers()
		{
			// Minitrigger 4: an object to the purgatory, which asks the server for its place (1601); then deleted.
			_program.Run("server push 4 u8:1 i16:6 u16:7101 i32:1 str8:xy:170/155");
			// The object appears at its cell after the server gives it a place.
			string placed = _program.WaitFor("cell 170,155", 2);
			Assert.Contains("map obj_stump(Clone) cell 170,155", placed);
			// The newest object in the state is the one just placed, and its uid is what the
			// delete push names.
			var obj = _program.State().GetProperty("objects").EnumerateArray().Last();
			Assert.Equal(170, obj.GetProperty("x").GetInt32());
			_program.Run("server push 4 u8:1 i16:1 i32:" + obj.GetProperty("uid").GetInt32());
			_program.Run("wait 0.3");
			Assert.DoesNotContain("cell 170,155", _program.Screen());

			// Labels: a friend helped the player's label 7 (2505), which the player takes (2506); friends' label news.
			_program.Run("server push 2505 i32:2 i32:7");
			_program.Run("wait 0.3");
			Assert.Contains(7, _program.State().GetProperty("labelsAccepted").EnumerateArray().Select(e => e.GetInt32()));
			// These pushes are only checked for raising no error window; their effects are not
			// asserted.
			foreach (string push in new[] { "2510 i32:2 i32:8 u8:0 u8:0 i32:0 i16:5030 u8:0 u8:0 i16:2 i32:3", "2511 i32:2 i32:8", "2512 i32:2 i32:8", "2513 i32:2 i32:8 i32:1", "2401 i32:10001 i32:0" })
				_program.Run("server push " + push);
			_program.Run("wait 0.3");
			Assert.DoesNotContain("WindowError", _program.Screen());
		}

		[Fact]
		public void G4_ADeleteAllPushDeletesOnlyTheIdsItNames()
		{
			// Minitrigger 5 deletes every object of an id: the stumps go; a stump placed after them stays when another id's go.
			try
			{
				_program.Run("server push 4 u8:1 i16:5 u8:1 i16:7101 u8:0");
				// A stump is placed after the stumps were deleted by id, so it must survive the
				// next delete.
				_program.Run("server push 4 u8:1 i16:4 i16:7101 i32:42140 i32:900");
				_program.Run("wait 0.3");
				Assert.Contains("map obj_stump(Clone) cell 140,140", _program.Screen());
				// This delete names only id 5009, so the stump at 140,140 remains.
				_program.Run("server push 4 u8:1 i16:5 u8:1 i16:5009 u8:0");
				_program.Run("wait 0.3");
				Assert.Contains("map obj_stump(Clone) cell 140,140", _program.Screen());
			}
			finally { _program.Restart("player"); }
		}

		[Fact]
		public void G9_InvitePushMarksTheSentInviteHandled()
		{
			// InviteModule starts with the other modules (3600: the player's sent invite 5); push 3602 says it was taken.
			var invites = app.AppData.Application.DI.GetInstance<modules.invites.InviteModule>();
			var handled = new System.Collections.Generic.List<int>();
			invites.SENT_INVITE_HANDLED.add(handled.Add);
			_program.Run("server push 3602 i32:5");
			// The same push a second time must not raise the signal again.
			_program.Run("server push 3602 i32:5");
			_program.Run("wait 0.3");
			// The listener is removed so that it does not stay on the shared module after the
			// test.
			invites.SENT_INVITE_HANDLED.remove(handled.Add);
			Assert.Equal(new[] { 5 }, handled);
			Assert.Equal(modules.invites.data.InviteStates.HANDLED, invites.stateInfo.getSenderInvite(5).state);
		}
	}
}
