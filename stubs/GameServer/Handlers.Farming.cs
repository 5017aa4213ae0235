// Stands in for the game server's handling of the farming requests (plants, fields, animals, trees, trash, crafting).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace GameServer
{
	internal static partial class Handlers
	{
		static XElement RecipeInfo(int id) => Data("recipeConfig.xml").Descendants("recipe").First(r => (int)r.Attribute("id") == id);
		static XElement Module(int objectId, string key) => Data("strConfig.xml").Descendants("item").First(i => (int?)i.Attribute("id") == objectId)
			.Descendants("module").FirstOrDefault(m => (string)m.Attribute("key") == key);

		// the items got, written as i16 count + items, and added to the player's
		static void Award(Ctx c, List<PlayerState.Item> items)
		{
			Add(c, items, 1);
			WriteItems(c, items);
		}

		// cost: u16 element id, i32 count -> lifetime 0 and the cost, spent
		static void Skip(Ctx c, PlayerState.Recipe r)
		{
			int id = c.U16(), count = c.I32();
			c.P.Resource(0, id).Count -= count;
			if (r != null) r.Finish = Now;
			c.W32(0).W16(id).W32(count);
		}

		static PlayerState.Recipe RecipeOf(Ctx c, int uid) => c.P.Recipes.FindLast(r => r.Object == uid);

		// counted: the client takes the timer's and the recipe's uids from its counter too (not for the crafters' slots and queues)
		static PlayerState.Recipe Start(Ctx c, int uid, int recipeId, bool counted = true)
		{
			int timer = counted ? c.P.NewTimerUid() : -1, recipe = counted ? c.P.NewTimerUid() : -1;
			var r = new PlayerState.Recipe { Uid = recipe, RecipeId = recipeId, TimerUid = timer, State = 1, Start = Now, Object = uid };
			r.Finish = Now + (int)RecipeInfo(recipeId).Attribute("time");
			c.P.Recipes.Add(r);
			if (counted) c.P.Timers.Add(new PlayerState.Timer { Uid = timer, Timestamp = r.Finish });
			return r;
		}

		static int Left(PlayerState.Recipe r) => r == null ? 0 : System.Math.Max(0, r.Finish - Now);

		// uid, good id: the field becomes the good's plant
		[Req(229, Reply = false)]
		static void SeedPlant(Ctx c)
		{
			var o = Obj(c, c.I32());
			int good = c.I16();
			o.Id = ItemList((string)Data("shopConfig.xml").Descendants("good").First(g => (int)g.Attribute("id") == good).Attribute("target"))[0].Id;
			o.State = new Dictionary<int, string> { [17] = "i32:0 u8:0 i32:0 u16:0" };
		}

		// uid -> the uids of the plant's new recipe and of its timer (the client takes them from its counter: timer, then recipe)
		[Req(244)]
		static void SeedPlantStart(Ctx c)
		{
			var o = Obj(c, c.I32());
			var r = Start(c, o.Uid, (int)Module(o.Id, "seedPlant").Attribute("recipeId"));
			o.State[17] = $"i32:{Now} u8:1 i32:{r.Uid} u16:0";
			c.W32(r.Uid).W32(r.TimerUid);
		}

		[Req(230)]
		static void SkipSeedPlantTime(Ctx c) => Skip(c, RecipeOf(c, c.I32()));

		// uid -> the crop; the plant turns back into its field
		[Req(231)]
		static void GetSeedPlantDrop(Ctx c)
		{
			var o = Obj(c, c.I32());
			var r = RecipeOf(c, o.Uid);
			c.P.Recipes.Remove(r);
			o.Id = (int)Module(o.Id, "seedPlant").Attribute("replace");
			o.State = new Dictionary<int, string> { [16] = "u16:0" };
			Award(c, ItemList((string)RecipeInfo(r.RecipeId).Attribute("out")));
		}

		[Req(232)]
		static void ActualSeedPlantTime(Ctx c) => c.W32(Left(RecipeOf(c, c.I32())));

		// farm uid -> the new animal's uid, its price paid (farm info: u8 count, i32 uid per animal); as the client's
		// AnimalDataProvider.GetAnimalCost: the farm's shop price id by its index among the farms of its id (by uid), that
		// price's cost by the farm's animal count (past the last, the last)
		[Req(217)]
		static void BuyObjInFarm(Ctx c)
		{
			var farm = Obj(c, c.I32());
			var m = Module(farm.Id, "farm");
			string[] t = farm.State.TryGetValue(12, out string s) ? s.Split(' ') : new[] { "u8:0" };
			int n = int.Parse(t[0].Substring(3));
			int[] prices = ((string)m.Attribute("price")).Split(',').Select(int.Parse).ToArray();
			int index = c.P.Objects.Where(o => o.Id == farm.Id).Select(o => o.Uid).OrderBy(u => u).ToList().IndexOf(farm.Uid);
			var costs = Data("shopConfig.xml").Descendants("price").First(p => (int)p.Attribute("id") == prices[System.Math.Min(index, prices.Length - 1)]).Elements("base_cost").ToList();
			Add(c, ItemList((string)costs[System.Math.Min(n, costs.Count - 1)].Attribute("value")), -1);
			var a = new PlayerState.MapObject { Uid = c.P.NewUid(), Id = (int)m.Attribute("animalId"), X = farm.X, Y = farm.Y };
			a.State[13] = "i32:0 u8:0";
			c.P.Objects.Add(a);
			farm.State[12] = $"u8:{n + 1} " + string.Join(" ", t.Skip(1).Append("i32:" + a.Uid));
			c.W32(a.Uid);
		}

		// animal uid -> uid, recipe uid, timer uid; the feed spent
		[Req(218)]
		static void FeedAnimal(Ctx c)
		{
			var a = Obj(c, c.I32());
			var r = Start(c, a.Uid, (int)Module(a.Id, "animal").Attribute("recipe"));
			Add(c, ItemList((string)RecipeInfo(r.RecipeId).Attribute("in")), -1);
			c.W32(a.Uid).W32(r.Uid).W32(r.TimerUid);
		}

		[Req(219)]
		static void SkipAnimalResp(Ctx c) => Skip(c, RecipeOf(c, c.I32()));

		[Req(220)]
		static void GetAnimalDrop(Ctx c)
		{
			var r = RecipeOf(c, c.I32());
			c.P.Recipes.Remove(r);
			Award(c, ItemList((string)RecipeInfo(r.RecipeId).Attribute("out")));
		}

		[Req(221)]
		static void ActualAnimalTime(Ctx c) => c.W32(Left(RecipeOf(c, c.I32())));

		// uid -> the drop of its dropAward; the tool spent and the trash gone (one with a modificator stays to be modified: 213)
		[Req(214)]
		static void InteractWithTrash(Ctx c)
		{
			var o = Obj(c, c.I32());
			Add(c, ItemList((string)Module(o.Id, "trash").Attribute("res")), -1);
			if (Module(o.Id, "modificator") == null) c.P.Objects.Remove(o);
			Award(c, ItemList((string)Module(o.Id, "dropAward")?.Attribute("drops")));
		}

		// respawning objects (info 7: u8 state 0 off, 1 complete, 2 respawning; i32 timestamp; [i32 timer uid])
		// uid -> the drop of its dropAward; the object waits to restart
		[Req(223)]
		static void UseRespObj(Ctx c)
		{
			var o = Obj(c, c.I32());
			o.State[7] = "u8:0 i32:0";
			Award(c, ItemList((string)Module(o.Id, "dropAward")?.Attribute("drops")));
		}

		// uid -> accepted, uid, the id it turns into (its modificator's target; a respawning object starts anew)
		[Req(213)]
		static void ModifyGameObj(Ctx c)
		{
			var o = Obj(c, c.I32());
			o.Id = (int)Module(o.Id, "modificator").Element("target").Attribute("id");
			o.State = new Dictionary<int, string>();
			if (Module(o.Id, "respObj") != null) o.State[7] = "u8:0 i32:0";
			c.WBool(true).W32(o.Uid).W16(o.Id);
		}

		// uid -> the uid of its respawn timer
		[Req(243)]
		static void RespObj_Start(Ctx c)
		{
			var o = Obj(c, c.I32());
			var r = new PlayerState.Recipe { Uid = c.P.NewTimerUid(), State = 1, Start = Now, Object = o.Uid };
			r.TimerUid = r.Uid;
			r.Finish = Now + (int)Module(o.Id, "respObj").Attribute("time");
			c.P.Recipes.Add(r);
			o.State[7] = $"u8:2 i32:{Now} i32:{r.Uid}";
			c.W32(r.Uid);
		}

		[Req(224)]
		static void SkipRespObjTime(Ctx c)
		{
			var o = Obj(c, c.I32());
			o.State[7] = "u8:1 i32:0";
			var r = RecipeOf(c, o.Uid);
			c.P.Recipes.Remove(r);
			Skip(c, r);
		}

		[Req(222)]
		static void ActualRespObjTime(Ctx c) => c.W32(Left(RecipeOf(c, c.I32())));

		// workshop (info 1: i32 0, u8 state 10 wait / 11 work, i32 timer uid, u8 open slots, u8 n + i32 current recipe
		// uids, u8 n + i32 finished ones): uid -> the timer uid of its first waiting recipe, started
		[Req(245)]
		static void Craft_Start(Ctx c)
		{
			var o = Obj(c, c.I32());
			var r = c.P.Recipes.First(x => x.Object == o.Uid && x.State == 0);
			r.TimerUid = c.P.NewTimerUid();
			r.State = 1;
			r.Start = Now;
			r.Finish = Now + (int)RecipeInfo(r.RecipeId).Attribute("time");
			c.P.Timers.Add(new PlayerState.Timer { Uid = r.TimerUid, Timestamp = r.Finish });
			var current = c.P.Recipes.Where(x => x.Object == o.Uid && x.State < 2).Select(x => "i32:" + x.Uid);
			o.State[1] = $"i32:0 u8:11 i32:{r.TimerUid} u8:0 u8:{current.Count()} {string.Join(" ", current)} u8:0";
			c.W32(r.TimerUid);
		}

		// parallel craft (info 54, as ParalCraftStateModel reads it: u8 n + per slot u8 index, u8 state 0 empty / 1 work /
		// 2 done, [i16 recipe id], [i32 start]): the slots bought and those with a recipe (object uid*100+slot) in them
		static void SaveParal(Ctx c, PlayerState.MapObject o, int bought = -1)
		{
			int[] v = (o.State.TryGetValue(54, out string t) ? t : "u8:0").Split(' ').Select(x => int.Parse(x.Split(':')[1])).ToArray();
			var slots = new SortedSet<int>();
			for (int i = 1, n = 0; n < v[0]; n++, i += v[i + 1] == 0 ? 2 : v[i + 1] == 1 ? 4 : 3) slots.Add(v[i]);
			slots.UnionWith(c.P.Recipes.Where(r => r.Object / 100 == o.Uid).Select(r => r.Object % 100));
			if (bought >= 0) slots.Add(bought);
			o.State[54] = $"u8:{slots.Count}" + string.Concat(slots.Select(i => RecipeOf(c, o.Uid * 100 + i) is var r && r == null ? $" u8:{i} u8:0"
				: r.Finish > Now ? $" u8:{i} u8:1 i16:{r.RecipeId} i32:{r.Start}" : $" u8:{i} u8:2 i16:{r.RecipeId}"));
		}

		// uid, recipe id, slot (the inputs spent)
		[Req(208, Reply = false)]
		static void StartParalCraft(Ctx c)
		{
			int uid = c.I32(), recipe = c.I16(), slot = c.U8();
			Add(c, ItemList((string)RecipeInfo(recipe).Attribute("in")), -1);
			Start(c, uid * 100 + slot, recipe, false);
			SaveParal(c, Obj(c, uid));
		}

		[Req(209)]
		static void SkipParalCraft(Ctx c)
		{
			int uid = c.I32();
			Skip(c, RecipeOf(c, uid * 100 + c.U8()));
			SaveParal(c, Obj(c, uid));
		}

		[Req(210)]
		static void ActualParalCraftTime(Ctx c)
		{
			int uid = c.I32();
			c.W32(Left(RecipeOf(c, uid * 100 + c.U8())));
			SaveParal(c, Obj(c, uid));
		}

		[Req(211)]
		static void GetParalCraftAward(Ctx c)
		{
			int uid = c.I32();
			var r = RecipeOf(c, uid * 100 + c.U8());
			c.P.Recipes.Remove(r);
			SaveParal(c, Obj(c, uid));
			Award(c, ItemList((string)RecipeInfo(r.RecipeId).Attribute("out")));
		}

		// uid, slot: its price (the slot's cost in crafting/parallel.xml, by the object's model) paid, the slot open
		[Req(212, Reply = false)]
		static void BuyParalCraftSlot(Ctx c)
		{
			var o = Obj(c, c.I32());
			int slot = c.U8();
			XElement data = Data("crafting/parallel.xml");
			XElement model = data.Descendants("model").First(m => (int)m.Attribute("id") == (int)Module(o.Id, "paralCraft").Attribute("modelId"));
			XElement group = data.Descendants("slots").First(g => (string)g.Attribute("id") == (string)model.Attribute("slot_groups"));
			Add(c, ItemList((string)group.Elements("item").First(i => (int)i.Attribute("index") == slot).Attribute("cost")), -1);
			SaveParal(c, o, slot);
		}

		// serial craft (info 55, as SerialCraftStateModel reads it: u8 state 0 wait / 1 work, i32 start of the work,
		// u8 slots bought, u8 n + i16 recipe ids queued (the first in work), u8 n + i16 finished ones): read and brought
		// up to now (a finished task goes to the store and the next starts when it ended, while the store has room)
		class Serial { public int State, Start, Opened; public List<int> Waiting = new List<int>(), Done = new List<int>(); }

		static int Time(int recipe) => (int)RecipeInfo(recipe).Attribute("time");

		static Serial SerialOf(PlayerState.MapObject o)
		{
			int[] v = (o.State.TryGetValue(55, out string t) ? t : "u8:0 i32:0 u8:0 u8:0 u8:0").Split(' ').Select(x => int.Parse(x.Split(':')[1])).ToArray();
			var s = new Serial { State = v[0], Start = v[1], Opened = v[2] };
			s.Waiting.AddRange(v.Skip(4).Take(v[3]));
			s.Done.AddRange(v.Skip(5 + v[3]));
			return Advance(o, s);
		}

		static Serial Advance(PlayerState.MapObject o, Serial s)
		{
			int capacity = (int)Module(o.Id, "serial_craft").Attribute("store_capacity") + s.Opened;
			while (s.State == 1 && s.Start + Time(s.Waiting[0]) <= Now)
			{
				s.Start += Time(s.Waiting[0]);
				s.Done.Add(s.Waiting[0]);
				s.Waiting.RemoveAt(0);
				if (s.Waiting.Count == 0 || s.Done.Count >= capacity) s.State = 0;
			}
			return s;
		}

		static void Save(PlayerState.MapObject o, Serial s) =>
			o.State[55] = $"u8:{s.State} i32:{s.Start} u8:{s.Opened} u8:{s.Waiting.Count}{string.Concat(s.Waiting.Select(r => " i16:" + r))} u8:{s.Done.Count}{string.Concat(s.Done.Select(r => " i16:" + r))}";

		// uid, recipe id (the inputs spent; the task waits)
		[Req(251, Reply = false)]
		static void SerialCraft_AddTask(Ctx c)
		{
			var o = Obj(c, c.I32());
			int recipe = c.I16();
			var s = SerialOf(o);
			Add(c, ItemList((string)RecipeInfo(recipe).Attribute("in")), -1);
			s.Waiting.Add(recipe);
			Save(o, s);
		}

		// uid: the first queued task starts
		[Req(253, Reply = false)]
		static void SerialCraft_Start(Ctx c)
		{
			var o = Obj(c, c.I32());
			var s = SerialOf(o);
			if (s.State == 0 && s.Waiting.Count > 0) { s.State = 1; s.Start = Now; }
			Save(o, s);
		}

		// uid, recipe id, index in the store -> the products
		[Req(252)]
		static void SerialCraft_GetProducts(Ctx c)
		{
			var o = Obj(c, c.I32());
			int recipe = c.I32(), index = c.I16();
			var s = SerialOf(o);
			if (index < s.Done.Count && s.Done[index] == recipe) s.Done.RemoveAt(index); else s.Done.Remove(recipe);
			Save(o, s);
			Award(c, ItemList((string)RecipeInfo(recipe).Attribute("out")));
		}

		[Req(254)]
		static void SerialCraft_ActualTime(Ctx c)
		{
			var o = Obj(c, c.I32());
			var s = SerialOf(o);
			Save(o, s);
			c.W32(s.State == 1 ? System.Math.Max(0, s.Start + Time(s.Waiting[0]) - Now) : 0);
		}

		// uid, cost -> the task in work ends now
		[Req(255)]
		static void SerialCraft_SkipTime(Ctx c)
		{
			var o = Obj(c, c.I32());
			var s = SerialOf(o);
			Skip(c, null);
			if (s.State == 1) s.Start = Now - Time(s.Waiting[0]);
			Save(o, Advance(o, s));
		}

		// uid: the next closed slot (close_slots, by the number bought) is paid and opens
		[Req(250, Reply = false)]
		static void SerialCraft_BuySlot(Ctx c)
		{
			var o = Obj(c, c.I32());
			var s = SerialOf(o);
			Add(c, ItemList(((string)Module(o.Id, "serial_craft").Attribute("close_slots")).Split(',')[s.Opened]), -1);
			s.Opened++;
			Save(o, s);
		}
	}
}
