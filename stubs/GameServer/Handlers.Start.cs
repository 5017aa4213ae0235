// Stands in for the game server's sign-in and the init requests of the client's start path.
using System.Text.Json;

namespace GameServer
{
	internal static partial class Handlers
	{
		// AUTH: platform 22 (game key): uid, adv id, session id -> state, [key], time, gid, isService, timeout, links;
		// other platforms (social): reply time, gid, timeout.
		static void Auth(Ctx c)
		{
			if (c.U8() == 22)
			{
				string uid = c.Str8();
				bool newKey = uid == "" || uid == "EmptyId";
				c.W8(newKey ? 2 : 1);
				if (newKey) c.WStr8("key" + c.P.Gid);
				c.W32(Now).W32(c.P.Gid).WBool(true).W32(0).W16(0);
			}
			else
				c.W32(Now).W32(c.P.Gid).W32(0);
		}

		[Req(0, Service = true)]
		static void GetKey(Ctx c) => c.WStr8(c.P.ServiceKey);

		[Req(100)]
		static void MapInit(Ctx c)
		{
			var m = c.P.Map;
			c.W32(m.FirstCell).W16(m.Width).W16(m.Height).W8(0).W8(m.Areas.Count);
			foreach (var a in m.Areas) c.W16(a.Id).WBool(a.Open);
			c.W16(c.P.Objects.Count);
			foreach (var o in c.P.Objects)
			{
				c.W16(o.Id).W32(o.Uid).W8(o.View).W32(o.Y * 300 + o.X).WBool(o.Flip).W8(o.State.Count);
				foreach (var s in o.State)
				{
					ByteArray b = Tokens.Bytes(s.Value);
					c.W8(s.Key).W16(b.Length);
					c.Out.WriteBytes(b, 0, b.Length);
				}
			}
			c.W32(c.P.LastUid);
		}

		static void Items(Ctx c, System.Collections.Generic.List<PlayerState.Item> items)
		{
			foreach (var i in items) c.W8(i.Type).W16(i.Id).W32(i.Count);
		}

		[Req(101)]
		static void ResourceInit(Ctx c)
		{
			c.W16(c.P.Level).W16(c.P.Resources.Count);
			Items(c, c.P.Resources);
			c.W16(c.P.Usable.Count);
			Items(c, c.P.Usable);
		}

		[Req(106)]
		static void StorageInit(Ctx c)
		{
			c.W16(c.P.Storage.Count);
			foreach (var s in c.P.Storage) c.W16(s.Key).W16(s.Value);
		}

		[Req(9)]
		static void TimersInit(Ctx c)
		{
			c.W16(c.P.Timers.Count);
			foreach (var t in c.P.Timers)
			{
				c.W32(t.Uid).W32(t.Timestamp).W16(t.Params.Count);
				foreach (int p in t.Params) c.W16(p);
			}
			c.W32(c.P.LastTimerUid);
		}

		[Req(10)]
		static void RecipesInit(Ctx c)
		{
			c.W16(c.P.Recipes.Count);
			foreach (var r in c.P.Recipes) c.W32(r.Uid).W16(r.RecipeId).W32(r.TimerUid).W8(r.State).W32(r.Start).W32(r.Finish);
		}

		// access, [timestamp, count (u8 or i16), entries, tail]
		static void Module(Ctx c, PlayerState.Module m, bool byteCount)
		{
			c.WBool(m.Access);
			if (!m.Access) return;
			c.W32(m.Timestamp);
			if (byteCount) c.W8(m.Items.Count); else c.W16(m.Items.Count);
			foreach (string i in m.Items) c.WTokens(i);
			c.WTokens(m.Tail);
		}

		[Req(500)]
		static void OrdersInit(Ctx c) => Module(c, c.P.Orders, false);

		[Req(2100)]
		static void BoxInit(Ctx c) => Module(c, c.P.Boxes, true);

		// tail: i16 box count
		[Req(2800)]
		static void AcademyInit(Ctx c) => Module(c, c.P.Academy, false);

		[Req(4700)]
		static void NewQuestsInit(Ctx c) => Module(c, c.P.Quests, true);

		[Req(107)]
		static void PaymentInit(Ctx c)
		{
			c.W8(c.P.Payments.Count);
			foreach (var p in c.P.Payments)
			{
				c.W16(p.Uid).W32(p.Timestamp).W16(p.Bought.Count);
				foreach (var b in p.Bought) c.W16(b.GoodId).W16(b.Count);
			}
			c.W16(c.P.Purchases.Count);
			foreach (string b in c.P.Purchases) c.WTokens(b);
		}

		// request: str8 language
		[Req(4800)]
		static void GetMailboxMessages(Ctx c)
		{
			c.Str8();
			c.W16(c.P.Mailbox.Count);
			foreach (var m in c.P.Mailbox)
			{
				c.W32(m.Id).W8(m.State).W32(m.Time).W8(m.Awards.Count);
				Items(c, m.Awards);
				c.WStr16(JsonSerializer.Serialize(new { title = m.Title, description = m.Description, text = m.Text }));
			}
		}
	}
}
