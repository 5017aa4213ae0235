// Stands in for the game server's handling of the map objects' requests (move, flip, sell, to and from storage).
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

		// type, count, uids: each object leaves the map for the storage (one item 1/<its id>)
		[Req(242, Reply = false)]
		static void ObjToStorage(Ctx c)
		{
			c.U8();
			for (int n = c.I16(); n > 0; n--)
			{
				var o = Obj(c, c.I32());
				c.P.Objects.Remove(o);
				c.P.Resource(1, o.Id).Count++;
			}
		}

		// count, [object id, cell, flipped] -> count, the new objects' uids; each takes one item 1/<id> from the storage
		[Req(3)]
		static void ObjFromStore(Ctx c)
		{
			int n = c.I16();
			c.W16(n);
			for (; n > 0; n--)
			{
				var o = new PlayerState.MapObject { Id = c.I16(), Uid = c.P.NewUid() };
				int node = c.I32();
				o.X = node % 300;
				o.Y = node / 300;
				o.Flip = c.Bool();
				var item = c.P.Resource(1, o.Id);
				if (item.Count <= 0) throw new System.IO.InvalidDataException("no object " + o.Id + " in the storage");
				item.Count--;
				c.P.Objects.Add(o);
				c.W32(o.Uid);
			}
		}
	}
}
