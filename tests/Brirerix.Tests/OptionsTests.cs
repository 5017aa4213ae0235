/*
 * Drives the booted program through the shared fixture's text commands (clicks, taps, key presses,
 * waits and server commands) and checks the screen dump, the player state the server recorded, and
 * console output captured around commands. Tests that switch players or turn tutorials on restore
 * tutorials off and restart on "player" in a finally block, because the fixture and its program
 * are shared across the collection. Restart's reload goes through error 100 and the error window's
 * next button. Startable, DebugWindow, LevelUps and BuyFields set up the conditions that the
 * tutorial tests need before they reload.
 */
using System;
using System.IO;
using System.Linq;
using Brirerix.app;
using Brirerix.controller;
using Brirerix.metrics.fps;
using Brirerix.metrics.net;
using Brirerix.script;
using Xunit;

namespace Brirerix.Tests
{
	// Options, sound, analytics and metrics, logging, tutorials, UI helpers, the window system (H1-L1).
	[Collection("Program")]
	public partial class OptionsTests
	{
		/// <summary>
		/// A single fixture instance serves every test in the "Program" collection, so options, the
		/// current player and Settings changed by one test stay in place for the next unless a test
		/// resets them.
		/// </summary>
		readonly ProgramFixture _program;
		public OptionsTests(ProgramFixture program) { _program = program; }

		/// <summary>
		/// Each prefix takes a state suffix, "Selected(Clone)" or "Deselected(Clone)", to name a
		/// toggle button in its current state.
		/// </summary>
		const string Music = "BtnMusik/Proto", Sound = "BtnSound/Proto";

		/// <summary>
		/// Looks up the id as a decimal string key under the state's "options"; gives null when the
		/// server holds no entry for that id.
		/// </summary>
		string Option(int id) => _program.State().GetProperty("options").TryGetProperty(id.ToString(), out var v) ? v.GetString() : null;
		/// <summary>
		/// Resolves from the application's DI container, so it works only once the fixture has
		/// booted the program.
		/// </summary>
		static T Get<T>() => AppData.Application.DI.GetInstance<T>();

		string OpenOptions()
		{
			_program.Run("click MenuMain2(Clone)/BtnOptions");
			// WaitFor returns the last screen even on timeout, so callers assert on the returned
			// text.
			return _program.WaitFor("WindowOptions(Clone)/Header: Options", 2);
		}

		// The console output of the commands (the stand-in servers print what they get there).
		string Printed(params string[] lines)
		{
			// The old writer is restored in finally, so a command that throws does not leave later
			// output going into this StringWriter.
			TextWriter old = Console.Out;
			var o = new StringWriter();
			Console.SetOut(o);
			try { foreach (string l in lines) _program.Run(l); }
			finally { Console.SetOut(old); }
			return o.ToString();
		}

		// The client starts again (the error window's buttons reload it) on the player the server now holds.
		string Restart(string player)
		{
			// The server first switches to the named player, so that player's state is the one
			// loaded after the reload.
			_program.Run("server " + player);
			_program.Run("server error 100 another login");
			// "(SE0100)" in the description confirms that the error window opened for this error
			// before its button is clicked.
			Assert.Contains("(SE0100)", _program.WaitFor("WindowError(Clone)/Description", 3));
			string log = Printed("click WindowError(Clone)/BtnNext", "wait 5");
			// The reload can take a while; 20 seconds of frames are allowed before the options
			// button must show.
			Assert.Contains("MenuMain2(Clone)/BtnOptions", _program.WaitFor("MenuMain2(Clone)/BtnOptions", 20));
			return log;
		}

		[Fact]
		public void H1_L1_OptionsToggleMusicAndSoundSaveOption1ReportErrorsByUrlAndCloseOnTheBackground()
		{
			Assert.Contains("audio music1 (loop)", OpenOptions());
			_program.Run("click " + Music + "Selected(Clone)");
			_program.Run("click " + Sound + "Selected(Clone)");
			string screen = _program.Screen();
			Assert.Contains(Music + "Deselected(Clone)", screen);
			Assert.DoesNotContain("audio music1", screen);
			// With both toggles off, options 1 and 0 are both saved as "00000000"; turning music
			// back on changes option 1 to "00000064".
			Assert.Equal("00000000", Option(1));
			Assert.Equal("00000000", Option(0));
			_program.Run("click " + Music + "Deselected(Clone)");
			_program.Run("click " + Sound + "Deselected(Clone)");
			Assert.Equal("00000064", Option(1));
			Assert.Contains("audio music1 (loop)", _program.Screen());

			string url = null;
			// Keeps the last "OpenURL " message logged while the button is clicked; the handler is
			// removed right after, so later logs cannot replace it.
			UnityEngine.Application.LogCallback log = (m, s, t) => { if (m.StartsWith("OpenURL ")) url = m; };
			UnityEngine.Application.logMessageReceived += log;
			_program.Run("click WindowOptions(Clone)/BtnSendError");
			UnityEngine.Application.logMessageReceived -= log;
			Assert.StartsWith("OpenURL http://127.0.0.1:8080/log/report?lang=", url);
			// Lowercased first because the percent escapes in the URL may come out in either case.
			Assert.Contains("&data=%7b%22gid%22%3a1", url.ToLowerInvariant());

			Assert.Contains("OnSignInFailed failMessage=!GoogleAuthInstance.IsAvaible", Printed("click BtnGoogle/ProtoDeselected(Clone)"));
			Assert.Contains("Google Play: off", _program.Screen());
			// L1: a click on the background closes the top modal window
			_program.Run("click Background1(Clone)/Btn");
			// "main_menu" always shows, so the wait only lets frames run before the check that the
			// options window is gone.
			Assert.DoesNotContain("WindowOptions", _program.WaitFor("main_menu", 1));
		}

		[Fact]
		public void H1_AStringPairOptionLoadsEveryEntryItSaved()
		{
			// the record of option 105: id, length, payload (Opt_Base.toBuffer); the last pair is under 8 bytes
			var saved = new Brirerix.modules.profileOptions.Opt_PairString(200);
			saved.items["window"] = "WindowOptions";
			saved.items["a"] = "b";
			var record = new ByteArray();
			saved.toBuffer(record);
			// fromBuffer reads from byte 4 onward, past the four bytes that toBuffer writes ahead
			// of the part it reads.
			record.Position = 4;
			var loaded = new Brirerix.modules.profileOptions.Opt_PairString(200);
			loaded.fromBuffer(record);
			// The dictionaries are compared entry by entry, so a dropped or cut-short last pair
			// fails the test.
			Assert.Equal(saved.items, loaded.items);
		}

		[Fact]
		public void H1_ProfilePrivacyPolicyAndUserAgreementWindowsShowTheirTexts()
		{
			Get<ComShowPrivacyPolicy>().execute();
			Assert.Contains("WindowPrivacyPolicy(Clone)/TxtDescription: Privacy", _program.WaitFor("WindowPrivacyPolicy", 2));
			_program.Run("click WindowPrivacyPolicy(Clone)/BtnClose");
			Get<ComShowUserAgree>().execute();
			Assert.Contains("WindowPrivacyPolicy(Clone)/TxtDescription: User", _program.WaitFor("WindowPrivacyPolicy", 2));
			_program.Run("click WindowPrivacyPolicy(Clone)/BtnClose");
			Get<Brirerix.utils.ConsoleCommands>().FireCommand("WindowProfile");
			Assert.Contains("window RootUI/window2/WindowProfile(Clone)", _program.WaitFor("WindowProfile", 2));
			_program.Run("click WindowProfile(Clone)/BtnClose");
			// The main menu's own path is removed first, so any "Window" left in the screen means
			// a window stayed open.
			Assert.DoesNotContain("Window", _program.WaitFor("main_menu", 1).Replace("window RootUI/main_menu", ""));
		}

		[Fact]
		public void H2_I2_ErrorWindowShowsItsCodeReportsToSlackAndTheNextStartRestoresTheMutedMusic()
		{
			_program.Run("server player");
			OpenOptions();
			_program.Run("click " + Music + "Selected(Clone)");
			// The click sound plays while sound is still on; once sound is off, closing the window
			// plays none.
			Assert.Contains("audio btn_click", _program.Screen());
			_program.Run("click " + Sound + "Selected(Clone)");
			_program.Run("click WindowOptions(Clone)/BtnClose");
			Assert.DoesNotContain("audio btn_click", _program.Screen());

			_program.Run("server error 100 another login");
			string screen = _program.WaitFor("WindowError(Clone)/Description", 3);
			Assert.Contains("WindowError(Clone)/Description: The game was opened elsewhere. (SE0100)", screen);
			// BtnLogAndNext sends the report and then reloads the client, which is why the main
			// menu is waited for again.
			Assert.Contains("[server] http GET /hook.php message=Platform=1+Pid=1+GID=1", Printed("click WindowError(Clone)/BtnLogAndNext", "wait 0.5"));
			screen = _program.WaitFor("MenuMain2(Clone)/BtnOptions", 20);
			// After the reload, music is still off, so the muted option was restored on start.
			Assert.DoesNotContain("audio music1", screen);
			Assert.Contains(Music + "Deselected(Clone)", OpenOptions());
			_program.Run("click " + Music + "Deselected(Clone)");
			_program.Run("click " + Sound + "Deselected(Clone)");
			_program.Run("click WindowOptions(Clone)/BtnClose");
			Assert.Contains("audio btn_click", _program.Screen());
			// Music and sound are turned back on before the restart, so later tests start with the
			// audio they expect.
			Restart("player");
		}

		// The keys of the registered tutorials that start now (not skipped, start condition holds).
		static string Startable() => string.Join(" ", Get<ScriptProxy>().Tutorials.Values.Where(t => !t.SkipCondition && t.StartCondition).Select(t => t.Key));

		// The debug window's section, then the lines run in it.
		void DebugWindow(string section, params string[] lines)
		{
			// F1 opens the debug window; the half-second wait gives it time to show before a
			// section is clicked.
			_program.Run("key F1");
			_program.Run("wait 0.5");
			_program.Run("click defaultItem(Clone)=" + section);
			foreach (string l in lines) _program.Run(l);
		}

		// The debug window's LevelUp, a window closed (the level-up window waits for it), the level-up accepted: n times; the
		// servers' output.
		string LevelUps(int n)
		{
			// Each round's output is appended, so the returned log covers all n level-ups.
			string log = "";
			for (int i = 0; i < n; i++)
				log += Printed("key F1", "wait 0.5", "click defaultItem(Clone)=Resources", "click StateButton(Clone)=LevelUp", "click StateButton(Clone)=Close",
					"click BtnShop", "wait 1", "click WindowShop(Clone)/BtnClose", "wait 1", "click WindowLevelUp(Clone)/BtnContinue", "wait 1");
			return log;
		}

		// n fields bought from the shop's Buildings.
		void BuyFields(int n)
		{
			// The output is captured only to keep it off the console; nothing reads it.
			for (int i = 0; i < n; i++)
				Printed("click BtnShop", "wait 1", "click PrefabTabsMenu(Clone)/Content/defaultItem(Clone)=Buildings",
					"click PrefabGoodsMenu(Clone)/Content/defaultItem(Clone)=Field", "wait 0.5", "click BuyButton/Btn", "wait 1");
		}

		// J2: a click on a map object's flag opens the object's window, as a tap on it; a menu button held down shows its hint,
		// let go hides it.
		[Fact]
		public void J2_AClickedFlagOpensItsObjectsWindowAndAHeldMenuButtonShowsItsHint()
		{
			_program.WaitFor("order_desk/StandartFlag(Clone)/Btn", 5);
			_program.Run("click WorldLayer/order_desk/StandartFlag(Clone)/Btn");
			Assert.Contains("window RootUI/window/WindowOrders2(Clone)", _program.WaitFor("WindowOrders2", 2));
			_program.Run("click WindowOrders2(Clone)/BtnClose");
			_program.WaitFor("MenuMain2(Clone)/XpIcon", 2);
			// "press ... 1" holds the icon for one second, and the hint shows in that command's
			// output; the next screen, after release, must not have it.
			Assert.Contains("RootUI/hint/Hint1(Clone)/Head: Experience", _program.Run("press MenuMain2(Clone)/XpIcon 1"));
			Assert.DoesNotContain("Hint1", _program.Screen());
		}

		// J2: a fly message (the console's focus on no object) shows its text and closes when its Open state has played.
		[Fact]
		public void J2_AFlyMessageShowsItsTextAndClosesWhenItsOpenStateEnds()
		{
			_program.Run("key F1");
			_program.Run("wait 0.5");
			_program.Run("click defaultItem(Clone)=Console");
			_program.Run("type focus 999");
			_program.Run("key KeypadEnter");
			_program.Run("key F1");
			Assert.Contains("RootUI/window2/FlyMessage(Clone)/Text: No object! id=999", _program.WaitFor("FlyMessage", 1));
			// 2.5 seconds lets the message's Open state finish, after which it must be gone.
			_program.Run("wait 2.5");
			Assert.DoesNotContain("FlyMessage", _program.Screen());
		}

		// L1: a modal window's background takes the pointer, so a tap on the map under it reaches no object; closed, the map takes taps.
		[Fact]
		public void L1_ATapOnTheMapUnderAModalWindowDoesNotReachTheMap()
		{
			var touched = new System.Collections.Generic.List<string>();
			// The mediator may be null when a touch hits no object, hence the null-conditional;
			// the list records one entry per touch.
			Action<Brirerix.objects.brirerixObject.view.BrirerixObjectMediator> onTouch = m => touched.Add(m?.ToString());
			Get<Brirerix.inputs.GameWorldSignals>().OnStageTouch.add(onTouch);
			try
			{
				OpenOptions();
				_program.Run("tap obj_cow_farm(Clone)");
				Assert.Empty(touched);
				_program.Run("click WindowOptions(Clone)/BtnClose");
				_program.Run("tap obj_cow_farm(Clone)");
				Assert.Equal(new[] { "cow_farm" }, touched);
			}
			finally { Get<Brirerix.inputs.GameWorldSignals>().OnStageTouch.remove(onTouch); }
			// The second tap, made with no modal window open, is the one that opened the animals
			// window.
			Assert.Contains("window RootUI/window/WindowAnimals(Clone)", _program.WaitFor("WindowAnimals", 2));
			_program.Run("click WindowAnimals(Clone)/BtnClose");
			Assert.DoesNotContain("WindowAnimals", _program.WaitFor("main_menu", 1));
		}

		[Fact]
		public void I1_MetersComputeFromFramesAndPings()
		{
			// Two seconds of frames give the FPS meter a sample before its range is checked.
			_program.Run("wait 2");
			Assert.InRange(Get<FpsMeter>().Fps, 20, 70);
			// Polls up to 12 times at 0.5 seconds, so about 6 seconds, until a ping has been
			// measured.
			for (int i = 0; i < 12 && Get<NetSpeedMeter>().Ping <= 0; i++) _program.Run("wait 0.5");
			Assert.InRange(Get<NetSpeedMeter>().Ping, 1, 500);
		}

		// J1: the new player (level 0, its first order, a ripe wheat) gets Level0 after init: the bubbles, the hero, the
		// pickouts over the desk, the wheat and the field advance on the clicks and taps to the seed window.
		[Fact]
		public void J1_ANewPlayerGetsLevel0WhoseStepsPickOutTheDeskTheWheatAndTheFieldAndAdvanceOnThePlayersActionsToTheLevelUp()
		{
			// Tutorials must be on before the reload so that Level0's start is checked during
			// init.
			Settings.EnableTutorials = true;
			try
			{
				_program.Run("server player new");
				_program.Run("server error 100 another login");
				_program.WaitFor("WindowError(Clone)/BtnNext", 3);
				Assert.Contains("[server] data 4503 TutorialStart", Printed("click WindowError(Clone)/BtnNext", "wait 6"));
				// The new player's state allows only Level0 to start.
				Assert.Equal("Level0", Startable());
				string screen = _program.WaitFor("Repair the bridge.", 15);
				Assert.Contains("map obj_hero_gingerbread(Clone) cell 132,116", screen);
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.Run("wait 0.5");
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				Assert.Contains("map obj_hero_gingerbread(Clone) cell 148,129", _program.WaitFor("Repair the order desk.", 10));
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				screen = _program.WaitFor("PickoutClick", 3);
				Assert.Contains("window RootUI/hint/Preloader2(Clone)", screen);
				_program.Run("tap obj_order_desk(Clone)");
				_program.WaitFor("Fill orders to earn coins.", 3);
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				Assert.Contains("map obj_hero_gingerbread(Clone) cell 139,128", _program.WaitFor("Plant wheat on a field.", 10));
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.WaitFor("PickoutClick", 3);
				_program.Run("tap cell 139,132");
				Assert.Contains("window RootUI/pickoutUp/PickoutDNDHarvest(Clone)", _program.WaitFor("PopupHarvest", 3));
				_program.Run("drag PopupHarvest(Clone)/Btn cell 139,132");
				Assert.Contains("map obj_hero_gingerbread(Clone) cell 136,131", _program.WaitFor("Plant wheat on a field.", 10));
				// After the harvest, item 20 in the server's state has a count of 4.
				Assert.Equal(4, _program.Resource(20));
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.WaitFor("PickoutClick", 3);
				_program.Run("tap cell 136,135");
				Assert.Contains("window RootUI/pickoutUp/PickoutDNDSeedWheat(Clone)", _program.WaitFor("WindowCrops2", 3));
				_program.Run("drag ItemsList/defaultItem(Clone)#1 cell 136,135");
				// The first cell has already been seeded from the pickout; this loop seeds the
				// other two cells in turn.
				foreach (string cell in new[] { "136,132", "139,132" })
				{
					_program.Run("wait 2");
					_program.Run("tap cell " + cell);
					_program.Run("wait 1");
					_program.Run("drag ItemsList/defaultItem(Clone)#1 cell " + cell);
				}
				_program.Run("wait 3");
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.WaitFor("Fill orders to earn coins.", 10);
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.WaitFor("PickoutClick", 3);
				_program.Run("tap obj_order_desk(Clone)");
				_program.WaitFor("BtnComplete", 3);
				_program.Run("click WindowOrders2(Clone)/OrderInfo/StateAvailable/BtnComplete");
				_program.WaitFor("Fill orders to earn coins.", 5);
				_program.Run("click BubbleWindow(Clone)/BtnNext");
				_program.WaitFor("PickoutClick", 3);
				Assert.Contains("[server] data 4505 TutorialComplete", Printed("tap obj_order_desk(Clone)", "wait 8"));
				// Completing the order brings the level-up window for level 1, which is how Level0
				// ends.
				Assert.Contains("WindowLevelUp(Clone)/LevelText: 1", _program.Screen());
			}
			finally
			{
				// Tutorials go back off before the restart, so "player" loads without tutorials
				// for the next tests.
				Settings.EnableTutorials = false;
				Restart("player");
			}
		}
	}
}
