// Stands in for the game server's handling of the economy requests (shop, storage, resources, payments, level-up).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace GameServer
{
	internal static partial class Handlers
	{
		// A data file the client reads too (Assets/Brirerix/Data/...): prices, awards and costs come from it.
		static XElement Data(string file) => XElement.Load(Path.Combine(Servers.Root, "Assets", "Brirerix", "Data", file));

		// "type/id/count,..." as the data files write items
		static List<PlayerState.Item> ItemList(string s) => (s ?? "").Split(',', System.StringSplitOptions.RemoveEmptyEntries)
			.Select(p => p.Split('/')).Select(p => new PlayerState.Item { Type = int.Parse(p[0]), Id = int.Parse(p[1]), Count = int.Parse(p[2]) }).ToList();

		// an element's cost of that key in elementConfig.xml ("type/id/count,..."; none: null)
		static string ElementCost(int id, string key) => (string)Data("elementConfig.xml").Elements().FirstOrDefault(e => (int)e.Attribute("id") == id)?
			.Elements("cost").FirstOrDefault(k => (string)k.Attribute("key") == key)?.Attribute("value");

		static void Add(Ctx c, IEnumerable<PlayerState.Item> items, int sign = 1)
		{
			foreach (var i in items) c.P.Resource(i.Type, i.Id).Count += sign * i.Count;
		}

		static PlayerState.Item ReadItem(Ctx c) => new PlayerState.Item { Type = c.U8(), Id = c.U16(), Count = c.I32() };

		static void WriteItems(Ctx c, List<PlayerState.Item> items, bool byteCount = false)
		{
			if (byteCount) c.W8(items.Count); else c.W16(items.Count);
			Items(c, items);
		}

		// A shop good's price: its first tier whose count the map's objects of the target have not reached.
		static (XElement good, List<PlayerState.Item> cost) Good(Ctx c, System.Func<XElement, bool> which)
		{
			XElement shop = Data("shopConfig.xml");
			XElement good = shop.Element("goods").Elements().First(which);
			var target = ItemList((string)good.Attribute("target"))[0];
			int have = target.Type == 1 ? c.P.Objects.Count(o => o.Id == target.Id) : 0;
			XElement tier = shop.Element("prices").Elements().First(p => (string)p.Attribute("id") == (string)good.Attribute("price"))
				.Elements().First(t => t.Attribute("count") == null || have < (int)t.Attribute("count"));
			return (good, ItemList((string)tier.Attribute("value")));
		}

		// good id -> the items bought
		[Req(901)]
		static void BuyGood(Ctx c)
		{
			int id = c.I16();
			var (good, cost) = Good(c, g => (int)g.Attribute("id") == id);
			var items = ItemList((string)good.Attribute("target"));
			Add(c, cost, -1);
			Add(c, items);
			WriteItems(c, items);
		}

		// count, [good id (the client's CmdShopRequestBuyStruct sends it as "objectId"), cell, flipped] -> count, the new objects' uids
		[Req(900)]
		static void BuyStrGood(Ctx c)
		{
			var uids = new List<int>();
			for (int n = c.I16(); n > 0; n--)
			{
				int id = c.I16(), cell = c.I32();
				bool flip = c.Bool();
				var (good, cost) = Good(c, g => (int)g.Attribute("id") == id);
				Add(c, cost, -1);
				var o = new PlayerState.MapObject { Uid = c.P.NewUid(), Id = ItemList((string)good.Attribute("target"))[0].Id, X = cell % 300, Y = cell / 300, Flip = flip };
				c.P.Objects.Add(o);
				uids.Add(o.Uid);
			}
			c.W16(uids.Count);
			foreach (int u in uids) c.W32(u);
		}

		// item sold -> the coins it brings (elementConfig cost "market" times the count)
		[Req(7)]
		static void SellElements(Ctx c)
		{
			var item = ReadItem(c);
			var award = ItemList(ElementCost(item.Id, "market") ?? throw new InvalidDataException("no market cost of " + item.Id));
			award.ForEach(a => a.Count *= item.Count);
			Add(c, new[] { item }, -1);
			Add(c, award);
			WriteItems(c, award);
		}

		// storage id: the next level, for its cost; the first upgrade (no storage upgraded yet, a full storage's: the client
		// buys what lacks first otherwise) charges only the cost items held in full, as CmdStorageUpgrade does
		[Req(2, Reply = false)]
		static void UpgradeStorage(Ctx c)
		{
			int id = c.I16();
			bool first = c.P.Storage.Values.All(l => l == 0);
			c.P.Storage[id] = c.P.Storage.GetValueOrDefault(id) + 1;
			var level = Data("storage.xml").Elements("storage").First(s => (int)s.Attribute("id") == id)
				.Elements("level").First(l => (int)l.Attribute("index") == c.P.Storage[id]);
			Add(c, ItemList((string)level.Attribute("cost")).Where(i => !first || c.P.Resource(i.Type, i.Id).Count >= i.Count), -1);
		}

		// module id, count (u8), items -> the diamonds paid (elementConfig diamondCost a piece)
		[Req(5)]
		static void BuyItems(Ctx c)
		{
			c.I32();
			var items = Enumerable.Range(0, c.U8()).Select(_ => ReadItem(c)).ToList();
			var elements = Data("elementConfig.xml").Elements().ToList();
			int diamonds = items.Sum(i => i.Count * ((int?)elements.First(e => (int)e.Attribute("id") == i.Id).Attribute("diamondCost") ?? 0));
			Add(c, items);
			c.P.Resource(0, 1).Count -= diamonds;
			c.W16(diamonds);
		}

		// new level -> the level; the xp of the level below is spent (past the new level's border_xp, all above it), the level's bonus credited
		[Req(11)]
		static void Level_Up(Ctx c)
		{
			c.P.Level = c.I16();
			var levels = Data("levels.xml").Element("levels").Elements();
			var level = levels.First(l => (int)l.Attribute("value") == c.P.Level);
			var xp = c.P.Resource(0, 0);
			int gap = (int?)levels.FirstOrDefault(l => (int)l.Attribute("value") == c.P.Level - 1)?.Attribute("need_xp") ?? 0;
			xp.Count -= System.Math.Max(gap, xp.Count - (int)level.Attribute("border_xp"));
			Add(c, ItemList((string)level.Attribute("bonus")));
			c.W16(c.P.Level);
		}

		// a sale uid's file of payment/ and its action there: the sale's key (sales.xml "shop.2") names them
		static (XElement file, XElement action) Sale(int uid)
		{
			string[] key = ((string)Data("sales/sales.xml").Elements().First(e => (int)e.Attribute("uid") == uid).Attribute("key")).Split('.');
			XElement file = Data("payment/" + key[0] + ".xml");
			return (file, file.Elements("action").First(a => (string)a.Attribute("id") == key[1]));
		}

		// bought uid (sale uid * 100 + good id + 1, as PayUtils.BoughtUid) of a good paid in game currency -> the goods
		// credited (u8 count); the sale's record counts the good bought, as the client's PayShopStateModel.AddBought
		[Req(1103)]
		static void Payment_HandlePayVirtual(Ctx c)
		{
			int bought = c.I32() - 1;
			var item = Sale(bought / 100).action.Elements("item").First(i => (int)i.Attribute("id") == bought % 100);
			var goods = ItemList((string)item.Attribute("goods"));
			Add(c, ItemList((string)item.Element("cost").Attribute("value")), -1);
			Add(c, goods);
			var sale = c.P.Payments.Find(p => p.Uid == bought / 100);
			var good = sale?.Bought.Find(b => b.GoodId == bought % 100);
			if (good != null) good.Count++;
			else sale?.Bought.Add(new PlayerState.Bought { GoodId = bought % 100, Count = 1 });
			WriteItems(c, goods, true);
		}

		// a sale offer pushed (1100, i16 sale uid): recorded as the client records it (CmdPayGetAction), started now, none bought
		internal static void OfferPushed(PlayerState p, int uid)
		{
			p.Payments.RemoveAll(s => s.Uid == uid);
			p.Payments.Add(new PlayerState.Payment { Uid = uid, Timestamp = Now });
		}

		// sale uid, behaviour key -> the seconds left of that <behavior> of the sale's payment/ file: "lifetime" its time from
		// the offer's start, "timestamp" its time as the end; past: zero or less; a sale not in the record: 0
		[Req(1200)]
		static void PaymentBActualTime(Ctx c)
		{
			int uid = c.I16();
			string key = c.Str8();
			var sale = c.P.Payments.Find(p => p.Uid == uid);
			if (sale == null)
			{
				c.W32(0);
				return;
			}
			int time = (int)Sale(uid).file.Elements("behavior").First(b => (string)b.Attribute("key") == key).Attribute("time");
			c.W32((key == "timestamp" ? 0 : sale.Timestamp) + time - Now);
		}

		// sale uid, behaviour key -> whether the record shows the sale's goods bought (1103): "all_bought" every good of its
		// action, otherwise any
		[Req(1201)]
		static void PaymentBActualBuyed(Ctx c)
		{
			int uid = c.I16();
			string key = c.Str8();
			var sale = c.P.Payments.Find(p => p.Uid == uid);
			var goods = Sale(uid).action.Elements("item").Select(i => (int)i.Attribute("id"));
			System.Func<int, bool> bought = id => sale?.Bought.Any(b => b.GoodId == id && b.Count > 0) == true;
			c.WBool(key == "all_bought" ? goods.All(bought) : goods.Any(bought));
		}
	}
}
