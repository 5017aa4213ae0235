// Stands in for the game server's SERVICE channel: the cheats a debug user sends with the service key.
using System.IO;

namespace GameServer
{
	internal static partial class Handlers
	{
		// Each request begins with the service key (str8) that service 0 gave; another key is refused.
		static void Key(Ctx c)
		{
			if (c.Str8() != c.P.ServiceKey) throw new InvalidDataException("bad service key");
		}

		// u8 type, i16 id, i32 count (a negative count takes away, down to 0)
		static PlayerState.Item AddItem(Ctx c)
		{
			var r = c.P.Resource(c.U8(), c.I16());
			int n = c.I32();
			r.Count = System.Math.Max(0, r.Count + n);
			return new PlayerState.Item { Type = r.Type, Id = r.Id, Count = n };
		}

		// key, i32 seconds: the server's clock moves on
		[Req(1, Service = true, Reply = false)]
		static void ToFuture(Ctx c)
		{
			Key(c);
			c.P.Future += c.I32();
		}

		// key, u8 count, items
		[Req(2, Service = true, Reply = false)]
		static void AddItems(Ctx c)
		{
			Key(c);
			for (int n = c.U8(); n > 0; n--) AddItem(c);
		}

		// key -> i16 level, i16 count, items: the resources as the server holds them
		[Req(3, Service = true)]
		static void ActRes(Ctx c)
		{
			Key(c);
			c.W16(c.P.Level).W16(c.P.Resources.Count);
			Items(c, c.P.Resources);
		}

		// key, i16 count, items -> i16 count, the items added
		[Req(9, Service = true)]
		static void AddDrops(Ctx c)
		{
			Key(c);
			var added = new System.Collections.Generic.List<PlayerState.Item>();
			for (int n = c.I16(); n > 0; n--) added.Add(AddItem(c));
			c.W16(added.Count);
			Items(c, added);
		}

		// key: the player is deleted; the next sign-in meets a new one (player.json)
		[Req(41, Service = true)]
		static void Kill(Ctx c)
		{
			Key(c);
			Servers.State = PlayerState.Load(Path.Combine(Servers.Root, "stubs", "GameServer", "player.json"));
		}
	}
}
