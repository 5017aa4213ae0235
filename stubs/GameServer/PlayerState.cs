// Stands in for the game server's player record: the state the stand-in answers from and records into.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace GameServer
{
	// player.json (read at each Start; changes stay in memory for the server's run). Payloads marked <tokens>
	// are Tokens texts ("u8:1 i32:5 str8:abc") written as the client's reader reads them.
	//  gid, level, xp, serviceKey, lastUid (last uid given to an object), lastTimerUid (last uid given to a timer or recipe),
	//  lastOrderUid (last uid given to an order, apart from lastUid, which the client counts too for the objects it buys)
	//  future: seconds the server's clock runs ahead (service 1 ToFuture)
	//  labelsAccepted: ids of the player's labels whose help was taken (2506)
	//  googleId: the Google id linked to the player; googleProfiles: {"<Google id>": level of the other profile it owns}
	//  map: {firstCell (= y*300 + x), width, height, areas: [{id, open}]}
	//  objects: [{uid, id (object info id), x, y, flip, view, state: {"<StateModel key>": "<tokens>"}}]
	//    (keys as StateModel.readInfoBytes: 1 craft, 4 modificator, 7 resp, 12 farm, 13 animal, 16 field, 17 plant, 54, 55)
	//  resources, usable: [{type, id, count}]; storage: {"<storage id>": level}
	//  timers: [{uid, timestamp, params: [short...]}]; recipes: [{uid, recipeId, timerUid, state, start, finish, object}]
	//  orders, quests, boxes, academy: {access, timestamp, items: ["<tokens> per entry"], tail: "<tokens>",
	//    awards: ["type/id/count,... given for the entry of the same index"]}; orders' next: ["type/id/count,..."]: the needs
	//    of the orders to give next, in turn (503)
	//  mailbox: [{id, state, time, awards: [{type, id, count}], title, description, text}]
	//  payments: [{uid, timestamp, bought: [{goodId, count}]}]; purchases: ["<tokens> per bought item"]
	//  options: {"<profile option id>": "<payload as hex>"} (Opt_Base.toBuffer's payload)
	//  raw: {"<DATA request id>": "<tokens>"}: the reply payload of a request that has no handler of its own
	public class PlayerState
	{
		public int Gid = 1, Level = 1, Xp, LastUid, LastTimerUid, LastOrderUid, Future;
		public string ServiceKey = "service";
		public MapInfo Map = new MapInfo();
		public List<MapObject> Objects = new List<MapObject>();
		public List<Item> Resources = new List<Item>(), Usable = new List<Item>();
		public Dictionary<int, int> Storage = new Dictionary<int, int>();
		public List<Timer> Timers = new List<Timer>();
		public List<Recipe> Recipes = new List<Recipe>();
		public Module Orders = new Module(), Quests = new Module(), Boxes = new Module(), Academy = new Module();
		public List<Message> Mailbox = new List<Message>();
		public List<Payment> Payments = new List<Payment>();
		public List<string> Purchases = new List<string>();
		public Dictionary<int, string> Raw = new Dictionary<int, string>();
		public List<int> LabelsAccepted = new List<int>();
		public string GoogleId, GoogleLinking;
		public Dictionary<string, int> GoogleProfiles = new Dictionary<string, int>();
		public Dictionary<int, string> Options = new Dictionary<int, string>();

		public class MapInfo { public int FirstCell, Width, Height; public List<Area> Areas = new List<Area>(); }
		public class Area { public int Id; public bool Open; }
		public class MapObject { public int Uid, Id, X, Y, View; public bool Flip; public Dictionary<int, string> State = new Dictionary<int, string>(); }
		public class Item { public int Type, Id, Count; }
		public class Timer { public int Uid, Timestamp; public List<int> Params = new List<int>(); }
		public class Recipe { public int Uid, RecipeId, TimerUid, State, Start, Finish, Object; } // Object: the uid it runs on (uid*100+slot in a parallel crafter)
		public class Module { public bool Access; public int Timestamp; public List<string> Items = new List<string>(), Awards = new List<string>(), Next = new List<string>(); public string Tail = ""; }
		public class Message { public int Id, State, Time; public List<Item> Awards = new List<Item>(); public string Title, Description, Text; }
		public class Payment { public int Uid, Timestamp; public List<Bought> Bought = new List<Bought>(); }
		public class Bought { public int GoodId, Count; }

		internal static readonly JsonSerializerOptions Json = new JsonSerializerOptions
		{
			IncludeFields = true, PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip,
			AllowTrailingCommas = true, PropertyNamingPolicy = JsonNamingPolicy.CamelCase, WriteIndented = true
		};

		public static PlayerState Load(string path) =>
			File.Exists(path) ? JsonSerializer.Deserialize<PlayerState>(File.ReadAllText(path), Json) : new PlayerState();

		public int NewUid() => LastUid = System.Math.Max(LastUid, 100000) + 1; // new objects' uids start at 100001, as the client's counter
		public int NewTimerUid() => ++LastTimerUid;

		public Item Resource(int type, int id)
		{
			Item r = Resources.Find(i => i.Type == type && i.Id == id);
			if (r == null) Resources.Add(r = new Item { Type = type, Id = id });
			return r;
		}
	}
}
