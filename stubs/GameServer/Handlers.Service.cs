// Stands in for the game server's SERVICE channel (the cheats a debug user sends with the service key), its Google links, friends' help labels and the purgatory's objects.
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

		// key, i32 quest uid: each task of the quest gets its full count as progress (the quest is ready). A task is
		// "i32:id u8:index u8:type i32:count u8:n [n i32 targets or groups: types 1-6, 13, 14] i32:progress"
		[Req(42, Service = true, Reply = false)]
		static void QuestComplete(Ctx c)
		{
			Key(c);
			string uid = "i32:" + c.I32() + " ";
			int i = c.P.Quests.Items.FindIndex(q => q.StartsWith(uid));
			if (i < 0) throw new InvalidDataException("no quest");
			string[] t = Tok(c.P.Quests.Items[i]);
			for (int k = Val(t[1]), at = 2; k > 0; k--)
			{
				int type = Val(t[at + 2]), count = Val(t[at + 3]), n = Val(t[at + 4]);
				at += 5 + (type >= 1 && type <= 6 || type == 13 || type == 14 ? n : 0);
				t[at++] = "i32:" + count;
			}
			c.P.Quests.Items[i] = string.Join(" ", t);
		}

		// str8 Google id, str16 token -> u8 state: 1 linked to this player; 2 the id owns another profile: i32 its level, bool destroyed
		[Req(4600)]
		static void GoogleIdLink(Ctx c)
		{
			string id = c.Str8();
			c.Str16();
			if (c.P.GoogleProfiles.TryGetValue(id, out int level))
			{
				c.P.GoogleLinking = id;
				c.W8(2).W32(level).WBool(false);
				return;
			}
			c.P.GoogleId = id;
			c.W8(1);
		}

		// bool confirm -> u8 state: 1 the player goes over to that profile: str8 its game key, i16 links (none); 3 declined; 0 nothing asked
		[Req(4601)]
		static void GoogleIdLinkConfirm(Ctx c)
		{
			bool confirm = c.Bool();
			string id = c.P.GoogleLinking;
			c.P.GoogleLinking = null;
			if (id == null) c.W8(0);
			else if (!confirm) c.W8(3);
			else
			{
				c.P.GoogleId = id;
				c.W8(1).WStr8("google-" + id).W16(0);
			}
		}

		// i32 label id: the player takes the help a friend gave on the label
		[Req(2506)]
		static void LabelHelpAccept(Ctx c) => c.P.LabelsAccepted.Add(c.I32());

		// i16 object id, str8 position key, i32 cell (y*300 + x), bool flipped -> i32 uid: the object the purgatory held is on the map
		[Req(1601)]
		static void PurgatoryGetObj(Ctx c)
		{
			var o = new PlayerState.MapObject { Id = c.I16() };
			c.Str8();
			int cell = c.I32();
			o.X = cell % 300;
			o.Y = cell / 300;
			o.Flip = c.Bool();
			o.Uid = c.P.NewUid();
			c.P.Objects.Add(o);
			c.W32(o.Uid);
		}
	}
}
