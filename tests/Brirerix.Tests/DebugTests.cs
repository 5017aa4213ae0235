using System.Linq;
using Xunit;

namespace Brirerix.Tests
{
	// Issue 25: the debug window, its console and the service channel (K1, B4).
	[Collection("Program")]
	public class DebugTests
	{
		readonly ProgramFixture _program;
		public DebugTests(ProgramFixture program) { _program = program; }

		const string Row = "defaultItem(Clone)=", Btn = "StateButton(Clone)=";

		int Res(int id) => _program.State().GetProperty("resources").EnumerateArray()
			.Where(r => r.GetProperty("type").GetInt32() == 0 && r.GetProperty("id").GetInt32() == id)
			.Select(r => r.GetProperty("count").GetInt32()).FirstOrDefault();

		void Open(string section)
		{
			const string menu = "DebugWindow2(Clone)/List/List/defaultItem(Clone)/StateButton(Clone): Resources";
			if (!_program.Screen().Contains(menu)) _program.Run("key F1");
			Assert.Contains(menu, _program.WaitFor(menu, 2));
			_program.Run("click " + Row + section);
		}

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
			_program.Run("click " + Btn + "+100 000 Coins");
			_program.Run("wait 0.2");
			Assert.Equal(coins + 100000, Res(2));
			_program.Run("click " + Row + "Stat");
			Assert.Contains("StateProperty(Clone)/Value: " + (coins + 100000), _program.Screen());

			_program.Run("click " + Row + "Time");
			_program.Run("click " + Btn + "Time x2");
			Assert.Equal(2f, UnityEngine.Time.timeScale);
			_program.Run("click " + Btn + "Time Reset");
			Assert.Equal(1f, UnityEngine.Time.timeScale);
			int future = _program.State().GetProperty("future").GetInt32();
			_program.Run("click " + Btn + "+10 sec");
			_program.Run("wait 0.2");
			Assert.Equal(future + 10, _program.State().GetProperty("future").GetInt32());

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
			string screen = Console("item.addd 7");
			Assert.Contains("Text: Зачисленны итемки на склад Item:: type=0 id=1 count=7", screen);
			Assert.Equal(diamonds + 7, Res(1));
			Assert.Contains("Text: Unknown command nosuch", Console("nosuch"));
			Assert.Contains("Text: uncorrect params", Console("item.add 0/1"));
			Assert.Contains("Text: FormatException", Console("item.addd seven"));
			Console("item.addd -7");
			Assert.Equal(diamonds, Res(1));
			Console("clr");
			Assert.DoesNotContain("Unknown command", _program.Screen());
			_program.Run("click " + Btn + "Close");
			Assert.DoesNotContain("DebugWindow2", _program.Screen());
		}
	}
}
