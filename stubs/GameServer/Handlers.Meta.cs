// Stands in for the game server's handling of the meta modules' requests (orders, quests, mailbox, boxes, academy, balancer).
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	internal static partial class Handlers
	{
		// "type/id/count,...": added to the player's resources and written as count (u8, or i16 if wide) + items
		static void GiveAwards(Ctx c, string awards, bool write, bool wide = false)
		{
			var items = (awards ?? "").Split(',', System.StringSplitOptions.RemoveEmptyEntries)
				.Select(a => a.Split('/').Select(int.Parse).ToArray()).ToList();
			if (write && wide) c.W16(items.Count); else if (write) c.W8(items.Count);
			foreach (int[] a in items)
			{
				c.P.Resource(a[0], a[1]).Count += a[2];
				if (write) c.W8(a[0]).W16(a[1]).W32(a[2]);
			}
		}

		static void Spend(Ctx c, int type, int id, int count)
		{
			var r = c.P.Resource(type, id);
			if (r.Count < count) throw new System.IO.InvalidDataException("not enough of " + type + "/" + id);
			r.Count -= count;
		}

		// mailbox: i32 message id -> awards (u8 count, items), bool remove
		[Req(4801)]
		static void GetMailboxMessageAward(Ctx c)
		{
			int id = c.I32();
			var m = c.P.Mailbox.Find(x => x.Id == id) ?? throw new System.IO.InvalidDataException("no message");
			GiveAwards(c, string.Join(",", m.Awards.Select(a => a.Type + "/" + a.Id + "/" + a.Count)), true);
			m.State = 2;
			c.WBool(false);
		}

		[Req(4802, Reply = false)]
		static void ReadMailboxMessage(Ctx c)
		{
			int id = c.I32();
			c.P.Mailbox.FindAll(x => x.Id == id && x.State == 0).ForEach(x => x.State = 1);
		}

		// orders: an entry is "i16:id bool:active [i32:tsActivate u8:state i32:tsState [i32:time i16:skip] [order]]"
		static int OrderSlot(Ctx c, int id)
		{
			int i = c.P.Orders.Items.FindIndex(s => s.StartsWith("i16:" + id + " bool:1 "));
			return i >= 0 ? i : throw new System.IO.InvalidDataException("no active order slot " + id);
		}

		static string[] Tok(string s) => s.Split(' ');
		static int Val(string token) => int.Parse(token.Substring(token.IndexOf(':') + 1));

		static void SetOrderState(Ctx c, int i, int state, string rest)
		{
			string[] t = Tok(c.P.Orders.Items[i]);
			c.P.Orders.Items[i] = string.Join(" ", t.Take(3)) + " u8:" + state + " i32:" + Now + rest;
		}

		// i16 slot -> the order (i32 uid, u8 count, items): the first of the orders' next needs, to a slot waiting for an order
		// (state 0, or 2 with its time over), which then holds it (state 1) under a new uid; its award the needs' "default"
		// costs (elementConfig.xml) summed, as the client's OrdersDataProvider.GetSlotAwards reckons it. None to give: an
		// empty reply (the client reads no order)
		[Req(503)]
		static void OrdersGetOrder(Ctx c)
		{
			int i = OrderSlot(c, c.I16());
			if (c.P.Orders.Next.Count == 0) return;
			string[] t = Tok(c.P.Orders.Items[i]);
			if (Val(t[3]) != 0 && (Val(t[3]) != 2 || Val(t[4]) + Val(t[5]) > Now)) throw new System.IO.InvalidDataException("order slot " + Val(t[0]) + " has an order");
			var needs = ItemList(c.P.Orders.Next[0]);
			c.P.Orders.Next.RemoveAt(0);
			c.P.Orders.Awards[i] = string.Join(",", needs
				.SelectMany(n => ItemList(ElementCost(n.Id, "default")).Select(a => (a.Type, a.Id, Count: a.Count * n.Count)))
				.GroupBy(a => (a.Type, a.Id)).Select(g => g.Key.Type + "/" + g.Key.Id + "/" + g.Sum(a => a.Count)));
			string order = "i32:" + ++c.P.LastOrderUid + " u8:" + needs.Count + string.Concat(needs.Select(n => " u8:" + n.Type + " u16:" + n.Id + " i32:" + n.Count));
			SetOrderState(c, i, 1, " " + order);
			c.WTokens(order);
		}

		// spends the order's needs; the award waits (state 4)
		[Req(504)]
		static void OrdersCompleteOrder(Ctx c)
		{
			int i = OrderSlot(c, c.I16());
			string[] t = Tok(c.P.Orders.Items[i]);
			if (Val(t[3]) != 1) throw new System.IO.InvalidDataException("no order in slot");
			for (int k = 0, n = Val(t[6]); k < n; k++) Spend(c, Val(t[7 + 3 * k]), Val(t[8 + 3 * k]), Val(t[9 + 3 * k]));
			SetOrderState(c, i, 4, " " + string.Join(" ", t.Skip(5)));
		}

		// declined: respawn (state 2) for the orders' time; reply time, skip id
		[Req(505)]
		static void OrdersDeclineOrder(Ctx c)
		{
			int i = OrderSlot(c, c.I16());
			SetOrderState(c, i, 2, " i32:60 i16:1");
			c.P.Orders.Awards[i] = "";
			c.W32(60).W16(1);
		}

		// seconds left of the respawn
		[Req(506)]
		static void OrdersActualTime(Ctx c)
		{
			string[] t = Tok(c.P.Orders.Items[OrderSlot(c, c.I16())]);
			c.W32(Val(t[3]) == 2 ? System.Math.Max(0, Val(t[4]) + Val(t[5]) - Now) : 0);
		}

		// i16 slot, the client's cost (u16 id, i32 count) -> i32 time left (0), the cost charged (the skip of the respawn's
		// time left, u16 id, i32 count), spent; the slot waits for a new order (state 0)
		[Req(507)]
		static void OrdersSkipTime(Ctx c)
		{
			int i = OrderSlot(c, c.I16());
			c.U16();
			c.I32();
			string[] t = Tok(c.P.Orders.Items[i]);
			if (Val(t[3]) != 2) throw new System.IO.InvalidDataException("order slot waits for no time");
			int cost = SkipPrice(c, Val(t[6]), System.Math.Max(0, Val(t[4]) + Val(t[5]) - Now));
			Spend(c, 0, 1, cost);
			SetOrderState(c, i, 0, "");
			c.W32(0).W16(1).W32(cost);
		}

		[Req(508)]
		static void OrdersGetAwards(Ctx c)
		{
			int i = OrderSlot(c, c.I16());
			if (Val(Tok(c.P.Orders.Items[i])[3]) != 4) throw new System.IO.InvalidDataException("no award in slot");
			GiveAwards(c, c.P.Orders.Awards[i], true);
			c.P.Orders.Awards[i] = "";
			SetOrderState(c, i, 0, "");
		}

		// the level an <activate> element's conditions ask ("+/level/moreEqual/n"; none: 0)
		static int ActivateLevel(System.Xml.Linq.XElement activate)
		{
			string cond = (string)activate?.Attribute("conditions") ?? "";
			return cond.Contains("level/moreEqual/") ? int.Parse(cond.Substring(cond.LastIndexOf('/') + 1)) : 0;
		}

		// a module's activation -> bool: granted once the player has the level of its data file's <activate>; the module
		// is then open (timestamp now), with what it holds and its init's tail
		static void Activate(Ctx c, PlayerState.Module m, string tail, params string[] file)
		{
			bool ok = m.Access || c.P.Level >= ActivateLevel(Data(file).Root.Element("activate"));
			if (ok && !m.Access)
			{
				m.Access = true;
				m.Timestamp = Now;
				m.Tail = tail;
			}
			c.WBool(ok);
		}

		[Req(501)]
		static void OrdersActivate(Ctx c) => Activate(c, c.P.Orders, "", "orders", "orders_info.xml");

		[Req(2101)]
		static void BoxActivate(Ctx c) => Activate(c, c.P.Boxes, "", "box", "box_info.xml");

		// tail: i16 box count
		[Req(2801)]
		static void AcademyActivate(Ctx c) => Activate(c, c.P.Academy, "i16:0", "academy", "academy.xml");

		[Req(4701)]
		static void NewQuestsActivate(Ctx c) => Activate(c, c.P.Quests, "", "quests", "quest_gen.xml");

		// labels (state: the raw 2500 reply): activated as a module, then open with no controllers and no labels
		[Req(2501)]
		static void LabelsActivate(Ctx c)
		{
			bool open = c.P.Raw.GetValueOrDefault(2500, "bool:0").StartsWith("bool:1");
			bool ok = open || c.P.Level >= ActivateLevel(Data("labels.xml").Element("activate"));
			if (ok && !open) c.P.Raw[2500] = $"bool:1 i32:{Now} u8:0 i16:0";
			c.WBool(ok);
		}

		// i16 slot -> bool: an order slot is activated once the player has the level of its module's <activate>
		// (orders_info.xml); it then waits for an order (state 0)
		[Req(502)]
		static void OrdersControlActivate(Ctx c)
		{
			int id = c.I16(), i = c.P.Orders.Items.FindIndex(s => s.StartsWith("i16:" + id + " "));
			var slot = Data("orders", "orders_info.xml").Descendants("module").First(m => (int)m.Attribute("id") == id);
			bool ok = c.P.Orders.Access && c.P.Level >= ActivateLevel(slot.Element("activate"));
			if (ok && i < 0)
			{
				c.P.Orders.Items.Add("");
				c.P.Orders.Awards.Add("");
				i = c.P.Orders.Items.Count - 1;
			}
			if (ok && !c.P.Orders.Items[i].StartsWith("i16:" + id + " bool:1 ")) c.P.Orders.Items[i] = $"i16:{id} bool:1 i32:{Now} u8:0 i32:{Now}";
			c.WBool(ok);
		}

		// quests: i32 uid; the quest's award is given and the quest removed
		[Req(4703, Reply = false)]
		static void NewQuestsComplete(Ctx c)
		{
			string uid = "i32:" + c.I32() + " ";
			int i = c.P.Quests.Items.FindIndex(q => q.StartsWith(uid));
			if (i < 0) throw new System.IO.InvalidDataException("no quest");
			GiveAwards(c, c.P.Quests.Awards[i], false);
			c.P.Quests.Items.RemoveAt(i);
			c.P.Quests.Awards.RemoveAt(i);
		}

		// academy: i16 item id -> bool; the item's next level (academy/upgrades.xml) costs its cards and price
		[Req(2802)]
		static void AcademyGetUpgrade(Ctx c)
		{
			int id = c.I16(), i = c.P.Academy.Items.FindIndex(s => s.StartsWith("i16:" + id + " "));
			int level = i < 0 ? 0 : Val(Tok(c.P.Academy.Items[i])[1]) + 1;
			var l = Data("academy", "upgrades.xml").Descendants("level").First(x => (string)x.Attribute("index") == level.ToString());
			int[] price = ((string)l.Attribute("price")).Split('/').Select(int.Parse).ToArray();
			Spend(c, 5, id, (int)l.Attribute("cards"));
			Spend(c, price[0], price[1], price[2]);
			if (i < 0) c.P.Academy.Items.Add("i16:" + id + " i16:0"); else c.P.Academy.Items[i] = "i16:" + id + " i16:" + level;
			c.WBool(true);
		}

		// academy box: i16 opened count, i32 stars -> i16 count + items; the box costs the stars (0/5) academy.xml's box
		// names for that count; its award is the state's award of that count
		[Req(2803)]
		static void AcademyOpenBox(Ctx c)
		{
			int opened = c.I16();
			c.I32();
			var box = Data("academy", "academy.xml").Descendants("box").First();
			int[] need = ((string)box.Attribute("default_values")).Split(',').Select(int.Parse).ToArray();
			Spend(c, 0, 5, opened < need.Length ? need[opened] : need[^1] + (int)box.Attribute("inc") * (opened - need.Length + 1));
			c.P.Academy.Tail = "i16:" + (opened + 1);
			GiveAwards(c, opened < c.P.Academy.Awards.Count ? c.P.Academy.Awards[opened] : "", true, true);
		}

		static System.Xml.Linq.XDocument Data(params string[] path) =>
			System.Xml.Linq.XDocument.Load(System.IO.Path.Combine(new[] { Servers.Root, "Assets", "Brirerix", "Data" }.Concat(path).ToArray()));

		// boxes: an entry is "u8:state i32:timestamp i16:boxId" (state 1 closed, 2 opening, 3 open, 0 empty); requests
		// carry u8 slot, i16 box id; the box's time and awards are box/boxConfig.xml's
		static (int i, System.Xml.Linq.XElement box) Box(Ctx c, int state)
		{
			int i = c.U8(), id = c.I16();
			if (i >= c.P.Boxes.Items.Count || Val(Tok(c.P.Boxes.Items[i])[0]) != state) throw new System.IO.InvalidDataException("box slot " + i);
			return (i, Data("box", "boxConfig.xml").Descendants("item").First(x => (int)x.Attribute("id") == id));
		}

		static void SetBox(Ctx c, int i, int state, int box) => c.P.Boxes.Items[i] = "u8:" + state + " i32:" + Now + " i16:" + box;

		[Req(2102)]
		static void BoxStartCraft(Ctx c)
		{
			var b = Box(c, 1);
			SetBox(c, b.i, 2, (int)b.box.Attribute("id"));
			c.WBool(true);
		}

		// seconds left; none left: the box is open (state 3)
		[Req(2103)]
		static void BoxActualCraft(Ctx c)
		{
			var b = Box(c, 2);
			int left = System.Math.Max(0, Val(Tok(c.P.Boxes.Items[b.i])[1]) + (int)b.box.Attribute("time") - Now);
			if (left == 0) SetBox(c, b.i, 3, (int)b.box.Attribute("id"));
			c.W32(left);
		}

		// cost (i16 id, i32 count of an element) -> time left 0, the cost spent
		[Req(2104)]
		static void BoxSkipCraft(Ctx c)
		{
			var b = Box(c, 2);
			int id = c.I16(), count = c.I32();
			Spend(c, 0, id, count);
			SetBox(c, b.i, 3, (int)b.box.Attribute("id"));
			c.W32(0).W16(id).W32(count);
		}

		// a closed box opened at once (while another is opening) -> the cost (u16 id, i32 count: the skip of its whole time,
		// boxConfig's time and skip_id), spent; the box is open (state 3)
		[Req(2105)]
		static void BoxForceStartCraft(Ctx c)
		{
			var b = Box(c, 1);
			int cost = SkipPrice(c, (int)b.box.Attribute("skip_id"), (int)b.box.Attribute("time"));
			Spend(c, 0, 1, cost);
			SetBox(c, b.i, 3, (int)b.box.Attribute("id"));
			c.W16(1).W32(cost);
		}

		// a box's awards with each drop (type 2) opened into its awards (drops/drop_item_view.xml: all of its list)
		static string BoxAwards(System.Xml.Linq.XElement box) => string.Join(",", ItemList((string)box.Attribute("awards")).Select(a => a.Type != 2
			? a.Type + "/" + a.Id + "/" + a.Count
			: string.Join(",", Enumerable.Repeat((string)Data("drops", "drop_item_view.xml").Descendants("item")
				.First(d => (int)d.Attribute("id") == a.Id).Element("awards").Attribute("list"), a.Count))));

		[Req(2106)]
		static void BoxCollectCraft(Ctx c)
		{
			var b = Box(c, 3);
			SetBox(c, b.i, 0, 0);
			GiveAwards(c, BoxAwards(b.box), true, true);
		}

		// balancer (state: the raw 1500 reply, one module): "i16:1 i16:id bool:1 i32 u8:state i32 i32:time i16:skip i16:awards
		// i16:view u8:slots" then per slot "u8:state i32:ts u8:type u16:id i32:count" (slot k at token 11 + 5k)
		// load: i16 module, u8 slot -> i16 module, u8 slot, bool; the slot's target is spent, its award (elementConfig's
		// "balancer" cost, else "default") given
		[Req(1505)]
		static void BalancerLoadSlot(Ctx c)
		{
			int id = c.I16(), k = c.U8(), at = 11 + 5 * k;
			string[] t = Tok(c.P.Raw[1500]);
			if (Val(t[1]) != id || at + 4 >= t.Length || Val(t[at]) == 10) throw new System.IO.InvalidDataException("balancer slot " + k);
			int type = Val(t[at + 2]), item = Val(t[at + 3]), count = Val(t[at + 4]);
			Spend(c, type, item, count);
			string award = ElementCost(item, "balancer") ?? ElementCost(item, "default");
			GiveAwards(c, string.Join(",", (award ?? "").Split(',', System.StringSplitOptions.RemoveEmptyEntries)
				.Select(a => a.Split('/')).Select(a => a[0] + "/" + a[1] + "/" + int.Parse(a[2]) * count)), false);
			t[at] = "u8:10";
			t[at + 1] = "i32:" + Now;
			c.P.Raw[1500] = string.Join(" ", t);
			c.W16(id).W8(k).WBool(true);
		}

		static string[] Balancer(Ctx c, int id)
		{
			string[] t = Tok(c.P.Raw[1500]);
			return Val(t[1]) == id ? t : throw new System.IO.InvalidDataException("no balancer " + id);
		}

		static void SetBalancer(Ctx c, string[] t, int state)
		{
			t[4] = "u8:" + state;
			t[5] = "i32:" + Now;
			c.P.Raw[1500] = string.Join(" ", t);
		}

		// all slots loaded: the order is handled (state 30, wait for the award)
		[Req(1506)]
		static void BalancerStartHandle(Ctx c)
		{
			int id = c.I16();
			SetBalancer(c, Balancer(c, id), 30);
			c.W16(id);
		}

		// seconds left of the state's time
		[Req(1503)]
		static void BalancerActualTime(Ctx c)
		{
			int id = c.I16();
			string[] t = Balancer(c, id);
			c.W16(id).W32(System.Math.Max(0, Val(t[5]) + Val(t[6]) - Now));
		}

		// the final awards (balancer/balancer_models.xml) to choose from: state 31
		[Req(1507)]
		static void BalancerUpdateAward(Ctx c)
		{
			int id = c.I16();
			string[] t = Balancer(c, id);
			var awards = BalancerInfo(id).Descendants("item").Select(i => ((string)i.Attribute("awards")).Split(',').Select(a => a.Split('/')).ToList()).ToList();
			c.W16(id).W8(awards.Count);
			string tail = " u8:" + awards.Count;
			foreach (var a in awards)
			{
				c.WBool(false).W8(a.Count);
				tail += " bool:0 u8:" + a.Count;
				foreach (string[] i in a)
				{
					c.W8(int.Parse(i[0])).W16(int.Parse(i[1])).W32(int.Parse(i[2]));
					tail += " u8:" + i[0] + " u16:" + i[1] + " i32:" + i[2];
				}
			}
			SetBalancer(c, t, 31);
			c.P.Raw[1500] += tail;
		}

		static System.Xml.Linq.XElement BalancerInfo(int id) =>
			Data("balancer", "balancer_models.xml").Descendants("module").First(m => (int)m.Attribute("id") == id);

		// i16 module -> i16 module, bool: an inactive module is activated once the player has the level its activate
		// conditions name ("level/moreEqual/n"); it then waits for an order (state 0)
		[Req(1501)]
		static void BalancerActivate(Ctx c)
		{
			int id = c.I16();
			string[] t = Tok(c.P.Raw[1500]);
			var info = BalancerInfo(id);
			bool ok = Val(t[1]) == id && t[2] == "bool:0" && c.P.Level >= ActivateLevel(info.Element("activate"));
			if (ok) c.P.Raw[1500] = $"{t[0]} {t[1]} bool:1 i32:{Now} u8:0 i32:{Now} i32:0 i16:{(int)info.Attribute("skip_id")} i16:0";
			c.W16(id).WBool(ok);
		}

		// i16 module -> i16 module, the order (i16 view, u8 slots, per slot u8 state, i32 timestamp, the item): a basket
		// for each element with a "balancer" cost (elementConfig.xml), one of it; for a module waiting for an order
		// (state 0, or 40 with its time over), which then holds it (state 10)
		[Req(1502)]
		static void BalancerGetOrder(Ctx c)
		{
			int id = c.I16();
			string[] t = Balancer(c, id);
			int state = Val(t[4]);
			if (state != 0 && (state != 40 || Val(t[5]) + Val(t[6]) > Now)) throw new System.IO.InvalidDataException("balancer " + id + " has an order");
			var items = Data("elementConfig.xml").Descendants("element")
				.Where(e => e.Elements("cost").Any(k => (string)k.Attribute("key") == "balancer")).Select(e => (int)e.Attribute("id")).ToList();
			string order = "i16:" + id + " u8:" + items.Count + string.Concat(items.Select(i => " u8:0 i32:0 u8:0 u16:" + i + " i32:1"));
			SetBalancer(c, t.Take(9).Append(order).ToArray(), 10);
			c.W16(id).WTokens(order);
		}

		// skip.xml: free within free_time or at the skip's free levels (min,max), else the first cost whose time covers the
		// time left, in diamonds (element 1)
		static int SkipPrice(Ctx c, int skipId, int time)
		{
			var skips = Data("skip.xml");
			var s = skips.Elements("skip").First(x => (int)x.Attribute("id") == skipId);
			int[] free = ((string)s.Attribute("free_levels") ?? "-1,-1").Split(',').Select(int.Parse).ToArray();
			if (time <= (int)skips.Element("free_time").Attribute("value") || c.P.Level >= free[0] && c.P.Level <= free[1]) return 0;
			return (int)s.Elements("cost").First(x => x.Attribute("time") == null || (int)x.Attribute("time") >= time).Attribute("cost");
		}

		// i16 module, the client's cost (u16 id, i32 count) -> i16 module, the cost charged (the skip of the time left, u16 id,
		// i32 count), spent; the wait for a new order is over (state 0)
		[Req(1504)]
		static void BalancerSkipTime(Ctx c)
		{
			int id = c.I16();
			c.U16();
			c.I32();
			string[] t = Balancer(c, id);
			if (Val(t[4]) != 40) throw new System.IO.InvalidDataException("balancer " + id + " waits for no time");
			int cost = SkipPrice(c, Val(t[7]), System.Math.Max(0, Val(t[5]) + Val(t[6]) - Now));
			Spend(c, 0, 1, cost);
			SetBalancer(c, t, 0);
			c.W16(id).W16(1).W32(cost);
		}

		// the final award k of a module holding them (state 31): its items (from its tokens after the order's slots: u8 count,
		// then per award "bool:taken u8:n" and n items), marked taken; once all are, the module waits for a new order
		// (state 40) for its time; the caller writes first (and may refuse), then i32 time, i16 skip id
		static List<PlayerState.Item> TakeAward(Ctx c, int id, int k, System.Action<List<PlayerState.Item>> write)
		{
			string[] t = Balancer(c, id);
			var flags = new List<int>();
			for (int p = 12 + 5 * Val(t[10]), n = Val(t[p - 1]); n > 0; n--, p += 2 + 3 * Val(t[p + 1])) flags.Add(p);
			if (Val(t[4]) != 31 || k >= flags.Count || t[flags[k]] != "bool:0") throw new System.IO.InvalidDataException("no award " + k);
			var items = Enumerable.Range(0, Val(t[flags[k] + 1])).Select(j => new PlayerState.Item
				{ Type = Val(t[flags[k] + 2 + 3 * j]), Id = Val(t[flags[k] + 3 + 3 * j]), Count = Val(t[flags[k] + 4 + 3 * j]) }).ToList();
			var info = BalancerInfo(id);
			int time = (int)info.Attribute("time"), skip = (int)info.Attribute("skip_id");
			write(items);
			t[flags[k]] = "bool:1";
			c.P.Raw[1500] = string.Join(" ", t);
			if (flags.All(f => t[f] == "bool:1"))
			{
				t[6] = "i32:" + time;
				t[7] = "i16:" + skip;
				SetBalancer(c, t.Take(9).ToArray(), 40);
			}
			c.W32(time).W16(skip);
			return items;
		}

		// i16 module, u8 award index -> i16 module, the award (u8 count, items), i32 time, i16 skip id; a box goes into the
		// first empty box slot (box/box_info.xml's capacity), closed, other items (and a box with no room) to the resources
		[Req(1508)]
		static void BalancerGetAward(Ctx c)
		{
			int id = c.I16(), k = c.U8();
			int capacity = (int)Data("box", "box_info.xml").Descendants("info").First().Attribute("capacity");
			foreach (var i in TakeAward(c, id, k, items => WriteItems(c.W16(id), items, true)))
			{
				var boxes = c.P.Boxes.Items;
				int slot = boxes.FindIndex(s => s.StartsWith("u8:0 "));
				if (slot < 0 && boxes.Count < capacity) slot = boxes.Count;
				if (i.Type != 3 || !c.P.Boxes.Access || slot < 0)
				{
					Add(c, new[] { i });
					continue;
				}
				if (slot == boxes.Count) boxes.Add("");
				SetBox(c, slot, 1, i.Id);
			}
		}

		// i16 module, u8 award index -> the cost (u16 id, i32 count: the skip of the award's box for its whole time, boxConfig's
		// time and skip_id), spent; the box's awards, drops opened (u8 count, items), given; i32 time, i16 skip id
		[Req(1512)]
		static void BalancerForceGetAward(Ctx c)
		{
			int id = c.I16(), k = c.U8();
			TakeAward(c, id, k, items =>
			{
				var box = Data("box", "boxConfig.xml").Descendants("item").First(x => (int)x.Attribute("id") == items[0].Id);
				int cost = SkipPrice(c, (int)box.Attribute("skip_id"), (int)box.Attribute("time"));
				Spend(c, 0, 1, cost);
				var got = ItemList(BoxAwards(box));
				Add(c, got);
				WriteItems(c.W16(1).W32(cost), got, true);
			});
		}
	}
}
