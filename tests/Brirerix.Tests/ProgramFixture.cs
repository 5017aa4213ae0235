using System;
using System.Text.Json;
using Xunit;

// The engine stand-in's state is static: the program runs once per test process, and no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brirerix.Tests
{
	// The program as `dotnet run --project stubs/Host` starts it: the host's scenes and the server stand-ins, in this process,
	// waited on until the main menu shows.
	public class ProgramFixture : IDisposable
	{
		public ProgramFixture()
		{
			Host.Program.Boot(Host.Program.FindRoot());
			WaitFor("MenuMain2", 30);
		}

		public string Run(string line) => Host.Commands.Run(line);
		public string Screen() => Run("screen");

		// Runs frames until the screen shows the text, or the seconds are up; returns the last screen.
		public string WaitFor(string text, float seconds = 5)
		{
			string screen = Screen();
			for (float t = 0; t < seconds && !screen.Contains(text); t += 0.25f)
			{
				Run("wait 0.25");
				screen = Screen();
			}
			return screen;
		}

		// The player state that the server stand-in has recorded.
		public JsonElement State() => JsonDocument.Parse(Run("server state")).RootElement;

		// How many of an item (type 0: elements) the server's player state holds.
		public int Resource(int id, int type = 0) => System.Linq.Enumerable.Sum(State().GetProperty("resources").EnumerateArray(),
			r => r.GetProperty("type").GetInt32() == type && r.GetProperty("id").GetInt32() == id ? r.GetProperty("count").GetInt32() : 0);

		// The client starts again (the error window's button reloads it) on the player the server now holds.
		public void Restart(string player)
		{
			Run("server " + player);
			Run("server error 100 another login");
			WaitFor("WindowError(Clone)/BtnNext", 3);
			Run("click WindowError(Clone)/BtnNext");
			Assert.Contains("MenuMain2(Clone)/BtnOptions", WaitFor("MenuMain2(Clone)/BtnOptions", 20));
		}

		public void Dispose() => Host.Program.Stop();
	}

	[CollectionDefinition("Program")]
	public class ProgramCollection : ICollectionFixture<ProgramFixture>
	{
	}
}
