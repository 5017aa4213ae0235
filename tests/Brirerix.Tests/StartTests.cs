/*
 * Checks that the program reaches its main screen and comes back through its own reload after
 * data, connection, server, update and disk-space failures, language changes and another branch.
 * All tests share one running program through the fixture. Any test that changes a setting or the
 * server's behaviour undoes it in a finally block and then reloads, so the next test finds the
 * default main screen.
 */
using System;
using Brirerix.app;
using Brirerix.net;
using Brirerix.net.sock;
using Xunit;

namespace Brirerix.Tests
{
	// The program starts to its main screen and lives its life cycle.
	[Collection("Program")]
	public class StartTests
	{
		/// <summary>
		/// The program fixture is shared by every test in the "Program" collection, so state left
		/// by one test is seen by the next.
		/// </summary>
		readonly ProgramFixture _program;
		public StartTests(ProgramFixture program) { _program = program; }

		// The program's own restart (GameApplication.Reload, as the debug ReloadApp and the error windows call it).
		string Reload(string until = null)
		{
			AppData.App.Reload();
			// With no text, this waits for the main screen. Otherwise it waits up to 15 seconds
			// for the text and returns the last screen either way, leaving the caller's assert to
			// report a miss.
			return until == null ? MainScreen() : _program.WaitFor(until, 15);
		}

		string MainScreen()
		{
			string screen = _program.Screen();
			// Polls at most 120 quarter-second waits, about 30 seconds. It stops only when the
			// menu is shown and no Preloader path is left on screen.
			for (int i = 0; i < 120 && (!screen.Contains("MenuMain2") || screen.Contains("Preloader/")); i++)
			{
				_program.Run("wait 0.25");
				screen = _program.Screen();
			}
			// Level 1 is asserted, so these helpers only fit the default player.
			Assert.Contains("MenuMain2(Clone)/TxtLevel: 1", screen);
			return screen;
		}

		[Fact]
		public void A1_TheStartEndsOnTheMainScreenWithTheWorldAndThePlayersCounts()
		{
			string screen = _program.Screen();
			Assert.DoesNotContain("Preloader/", screen);
			Assert.Contains("MenuMain2(Clone)/TxtLevel: 1", screen);
			Assert.Contains("CoinsShopBar/Text: 200", screen);
			Assert.Contains("DiamondsShopBar/Text: 20", screen);
			Assert.Contains("map obj_field(Clone) cell 136,132 FieldMediator", screen);
		}

		[Fact]
		public void A2_AMissingDataFileShowsThePreloadersErrorWithItsCodeAndTheProgramComesBack()
		{
			_program.Run("server hide Assets/Brirerix/Data/levels.xml");
			// The hidden file is shown again in finally before the second reload, so the program
			// can start normally after the error.
			try { Assert.Contains("_messageWindow/TxtDescr: Something went wrong. Error 10", Reload("Error 10")); }
			finally { _program.Run("server show Assets/Brirerix/Data/levels.xml"); }
			Reload();
		}

		[Fact]
		public void A3_WithLanguageRuTheTextsAreRussian()
		{
			// The language is read at reload, so Reload is called after setting it and again after
			// restoring "En".
			Settings.LOCAL_LANG = "Ru";
			try
			{
				Reload();
				// Two Escape presses bring up the exit window, as A4 also relies on.
				_program.Run("key Escape");
				_program.Run("key Escape");
				Assert.Contains("WindowExit(Clone)/Header: Выйти из игры?", _program.WaitFor("WindowExit"));
				_program.Run("click WindowExit(Clone)/Cancel");
			}
			finally { Settings.LOCAL_LANG = "En"; }
			Reload();
		}

		[Fact]
		public void A4_QuitWindowSocketAndServerErrorsUpdateAndSpaceRequired()
		{
			MainScreen();
			_program.Run("key Escape");
			_program.Run("key Escape");
			Assert.Contains("WindowExit(Clone)/Ok", _program.WaitFor("WindowExit"));
			_program.Run("click WindowExit(Clone)/Cancel");
			MainScreen();

			// The debug window's ReloadApp starts the program again.
			if (!_program.Screen().Contains("DebugWindow2")) _program.Run("key F1");
			_program.WaitFor("StateButton(Clone): Utils", 2);
			_program.Run("click defaultItem(Clone)=Utils");
			_program.Run("click StateButton(Clone)=ReloadApp");
			Assert.DoesNotContain("DebugWindow2", MainScreen());

			// Closing the server's connection must raise the connection-lost window; its button
			// brings the main screen back.
			_program.Run("server close");
			Assert.Contains("WindowError(Clone)/Description: The connection was lost.", _program.WaitFor("WindowError"));
			_program.Run("click WindowError(Clone)/BtnNext");
			MainScreen();
			_program.Run("server error 8 test fault");
			Assert.Contains("WindowError(Clone)/Description: Something went wrong.", _program.WaitFor("WindowError"));
			_program.Run("click WindowError(Clone)/BtnNext");
			MainScreen();

			// Discovery status 2 makes the start show the new-version message. Status 1 is
			// restored in finally before the normal reload.
			_program.Run("server discovery status 2");
			try { Assert.Contains("_messageWindow/TxtDescr: A new version of the game is out.", Reload("new version")); }
			finally { _program.Run("server discovery status 1"); }
			Reload();

			// No disk can offer int.MaxValue of space, so the start must stop on the free-space
			// message; 150 is restored afterwards.
			Settings.REQUIRED_SPACE = int.MaxValue;
			try { Assert.Contains("_messageWindow/TxtDescr: Free some space", Reload("Free some space")); }
			finally { Settings.REQUIRED_SPACE = 150; }
			Reload();
		}

		[Fact]
		public void B1_SignInThroughDiscoveryPingsAndTheServerTimeOfAuth()
		{
			MainScreen();
			Assert.Equal("127.0.0.1", AppData.Application.DI.GetInstance<NetInfo>().Ip);
			// The server time must fall within five seconds of the test machine's clock.
			int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			Assert.InRange(AppData.Application.DI.GetInstance<IServerTime>().CurrentTime, now - 5, now + 5);
			// The second space-separated word of the "server pings" reply is the count. It must
			// grow during the 5.5-second wait.
			int pings = int.Parse(_program.Run("server pings").Split(' ')[1]);
			_program.Run("wait 5.5");
			Assert.True(int.Parse(_program.Run("server pings").Split(' ')[1]) > pings);
		}

		[Fact]
		public void B2_AnotherBranchSignsInAtTheLocalServerAddressWithoutDiscovery()
		{
			// Discovery would show the update window: the start must not ask it.
			Settings.branch_key = "b2";
			_program.Run("server discovery status 2");
			try
			{
				Reload();
				// Without discovery, the address comes from the local server setting, and the
				// update window never appears.
				Assert.Equal(Settings.local_server_ip, AppData.Application.DI.GetInstance<NetInfo>().Ip);
			}
			finally
			{
				// Both the branch key and the discovery status are reset before the last reload,
				// so later tests start through discovery again.
				Settings.branch_key = "develop";
				_program.Run("server discovery status 1");
			}
			Reload();
		}
	}
}
