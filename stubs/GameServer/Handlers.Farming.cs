// Stands in for the game server's handling of the farming requests (plants, fields, animals, trees).
namespace GameServer
{
	internal static partial class Handlers
	{
		// uid -> the uids of the plant's new recipe and of its timer
		[Req(244)]
		static void SeedPlantStart(Ctx c)
		{
			Obj(c, c.I32());
			int timer = c.P.NewTimerUid(), recipe = c.P.NewTimerUid();
			c.P.Recipes.Add(new PlayerState.Recipe { Uid = recipe, TimerUid = timer, State = 1, Start = Now });
			c.P.Timers.Add(new PlayerState.Timer { Uid = timer, Timestamp = Now });
			c.W32(recipe).W32(timer);
		}
	}
}
