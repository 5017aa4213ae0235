// Stands in for the game's servers: starts the HTTP and TCP stand-ins on 127.0.0.1 and takes typed commands.
using System;
using System.IO;
using System.Linq;

namespace GameServer
{
	public static class Servers
	{
		internal static string Root;
		internal static PlayerState State;
		internal static int DiscoveryStatus = 1;
		internal static int Pings;
		static readonly System.Collections.Generic.HashSet<string> Hidden = new System.Collections.Generic.HashSet<string>();
		static HttpServer _http;
		static GameSocket _socket;

		public static void Start(string projectRoot)
		{
			Stop();
			Root = Path.GetFullPath(projectRoot);
			State = Player(false);
			DiscoveryStatus = 1;
			lock (Hidden) Hidden.Clear();
			_http = new HttpServer("http://127.0.0.1:8080/");
			_socket = new GameSocket(8448);
		}

		// the buildings that the tutorials repair (TutorialCowsBuild, TutorialBalancerBuild, TutorialAcademyUpgrade): built -> broken
		static readonly System.Collections.Generic.Dictionary<int, int> Broken = new System.Collections.Generic.Dictionary<int, int> { { 15, 5009 }, { 20, 5010 }, { 5030, 5028 }, { 5036, 5034 } };

		// player.json; as a new player: level 0 without xp and stars (no academy box to open), 2 wheat and the wheat (uid 3)
		// ripe, in the orders only slot 1 with the first order (4 wheat, Level0's: the ripe wheat's harvest makes them up;
		// 4 coins and 2 xp a wheat, as the client's awards of needs; slot 2 opens at level 1) and next Level1's second order
		// (1 bread, TutorialLevel1), the box slot empty, the balancer (raw 1500: count, module id) not yet activated; the cow
		// farm, the feedmill, the tent and the academy still broken, no cow, bakery (Level1 repairs it) or juice press; no
		// academy card opened (AcademyUpgrade opens 18 and 72 free)
		static PlayerState Player(bool fresh)
		{
			PlayerState p = PlayerState.Load(Path.Combine(Root, "stubs", "GameServer", "player.json"));
			if (!fresh) return p;
			p.Level = 0;
			p.Xp = 0;
			p.Resource(0, 0).Count = 0;
			p.Resource(0, 5).Count = 0;
			p.Resource(0, 20).Count = 2;
			int recipe = p.NewTimerUid();
			p.Recipes.Add(new PlayerState.Recipe { Uid = recipe, RecipeId = 1, TimerUid = -1, State = 2, Object = 3 });
			p.Objects.Find(o => o.Uid == 3).State[17] = "i32:0 u8:1 i32:" + recipe + " u16:0";
			p.Orders.Items = new System.Collections.Generic.List<string> { "i16:1 bool:1 i32:0 u8:1 i32:0 i32:500 u8:1 u8:0 u16:20 i32:4", "i16:2 bool:0", "i16:3 bool:0" };
			p.Orders.Awards = new System.Collections.Generic.List<string> { "0/2/16,0/0/8", "", "" };
			p.Orders.Next = new System.Collections.Generic.List<string> { "0/38/1" };
			p.Boxes.Items = new System.Collections.Generic.List<string> { "u8:0 i32:0 i16:-1" };
			p.Academy.Items.Clear();
			if (p.Raw.TryGetValue(1500, out string b)) p.Raw[1500] = string.Join(" ", b.Split(' ').Take(2)) + " bool:0";
			foreach (var o in p.Objects.Where(o => Broken.ContainsKey(o.Id)))
			{
				o.Id = Broken[o.Id];
				o.State.Clear();
			}
			p.Objects.RemoveAll(o => o.Id == 17 || o.Id == 6 || o.Id == 2012);
			return p;
		}

		public static void Stop()
		{
			_http?.Stop();
			_socket?.Stop();
			_http = null;
			_socket = null;
		}

		// "discovery status <n>": whereToConnect answers status n (2 = the update window);
		// "push <id> [tokens]": a DATA frame of type id to the client, payload as Tokens.Write reads it (a sale offer, 1100,
		// goes into the player's record, as the real server's push comes from its record);
		// "player [new | <file>]": the player state of player.json again, or as a new player, or of that file (a path from the
		// project root) (the client sees it at its next start);
		// "hide <path>" / "show <path>": the resource server answers 404 for that file or bundle (a path from the project root);
		// "pings": how many PING frames the game server has answered;
		// "close": the game server drops its clients' connections; "error <code> [message]": an ERROR frame to the client;
		// "state": the player state as JSON, as the stand-in has recorded it.
		public static string Command(string line)
		{
			string[] a = (line ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				if (a.Length == 3 && a[0] == "discovery" && a[1] == "status")
					return "discovery status " + (DiscoveryStatus = int.Parse(a[2]));
				if (a.Length >= 1 && a[0] == "player")
				{
					bool fresh = a.Length > 1 && a[1] == "new";
					State = a.Length > 1 && !fresh ? PlayerState.Load(Path.Combine(Root, a[1])) : Player(fresh);
					return "player " + (fresh ? "new: level 0" : "of " + (a.Length > 1 ? a[1] : "player.json"));
				}
				if (a.Length == 2 && (a[0] == "hide" || a[0] == "show"))
					lock (Hidden) return a[0] + " " + a[1] + ": " + (a[0] == "hide" ? Hidden.Add(a[1]) : Hidden.Remove(a[1]));
				if (a.Length == 1 && a[0] == "pings")
					return "pings " + Pings;
				if (a.Length == 1 && a[0] == "close" && _socket != null)
					return "closed " + _socket.Close() + " client(s)";
				if (a.Length >= 2 && a[0] == "error" && _socket != null)
					return "error frame to " + _socket.Error(int.Parse(a[1]), string.Join(" ", a.Skip(2))) + " client(s)";
				if (a.Length == 1 && a[0] == "state")
					return System.Text.Json.JsonSerializer.Serialize(State, PlayerState.Json);
				if (a.Length >= 2 && a[0] == "push" && _socket != null)
				{
					if (a[1] == "1100") lock (State) Handlers.OfferPushed(State, Tokens.Bytes(a[2]).ReadShort());
					var body = new ByteArray();
					body.WriteShort(int.Parse(a[1]));
					Tokens.Write(body, string.Join(" ", a.Skip(2)));
					return "pushed " + a[1] + " to " + _socket.Push(body) + " client(s)";
				}
			}
			catch (Exception e)
			{
				return "error: " + e.Message;
			}
			return "commands: state | player [new | <file>] | discovery status <n> | hide <path> | show <path> | pings | close | error <code> [message] | push <id> [u8:|i16:|u16:|i32:|i64:|bool:|str8:|str16:value ...]";
		}

		internal static bool IsHidden(string path)
		{
			lock (Hidden) return Hidden.Contains(path);
		}

		internal static void Log(string s)
		{
			Console.WriteLine("[server] " + s);
		}
	}
}
