// Stands in for the game server's handling of the map objects' requests (move, flip, sell).
namespace GameServer
{
	internal static partial class Handlers
	{
		static PlayerState.MapObject Obj(Ctx c, int uid) =>
			c.P.Objects.Find(o => o.Uid == uid) ?? throw new System.IO.InvalidDataException("no object " + uid);

		// uid, node (cell index), isService, id
		[Req(200, Reply = false)]
		static void MoveGameObj(Ctx c)
		{
			var o = Obj(c, c.I32());
			int node = c.I32();
			c.Bool();
			c.I16();
			o.X = node % 300;
			o.Y = node / 300;
		}

		[Req(201, Reply = false)]
		static void FlipGameObj(Ctx c) => Obj(c, c.I32()).Flip ^= true;

		[Req(202, Reply = false)]
		static void SellGameObj(Ctx c) => c.P.Objects.Remove(Obj(c, c.I32()));
	}
}
