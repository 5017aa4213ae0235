// Stands in for the game server's request handling: one small handler per request id, in files per area.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace GameServer
{
	// A handler: `[Req(id)] static void Name(Ctx c)` in any file of this partial class (Handlers.<Area>.cs).
	// It reads the request's fields as the client's SR_ class writes them (c.I16(), c.Str8() ...), changes
	// c.P (the player state) as the request says, and writes the reply payload as the SR_ class reads it
	// (c.Out; the request type is already written). Service = true for the SERVICE channel; Reply = false for
	// send-only types. Send-only ids that change nothing are listed in SendOnly. A handler found for an id
	// wins over the list; a DATA id with a payload in the state's "raw" and no handler is answered with it.
	// Requests with no handler, or too short to read, get an ERROR frame.
	internal static partial class Handlers
	{
		[AttributeUsage(AttributeTargets.Method)]
		internal class Req : Attribute
		{
			public readonly int Id;
			public bool Service;
			public bool Reply = true;
			public Req(int id) { Id = id; }
		}

		internal class Entry
		{
			public string Name;
			public bool Reply;
			public Action<Ctx> Run;
		}

		static readonly int[] SendOnly = { 1, 2, 6, 8, 198, 199, 200, 201, 202, 207, 240, 242, 1301, 1302, 1401, 1402, 2207, 4500, 4501, 4502, 4503, 4504, 4505, 4506, 4703, 4704, 4705, 4706, 4802 };
		static readonly int[] ServiceSendOnly = { 1, 2, 4, 5, 6, 7, 8 };

		static Dictionary<(bool, int), Entry> _map;
		internal static Entry AuthEntry = new Entry { Name = "Auth", Reply = true, Run = Auth };

		internal static int Now => (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() + (Servers.State?.Future ?? 0);

		internal static Entry Find(bool service, int id)
		{
			lock (SendOnly) if (_map == null) _map = Build();
			if (_map.TryGetValue((service, id), out Entry e)) return e;
			string raw = null;
			if (!service && Servers.State?.Raw.TryGetValue(id, out raw) == true)
				return new Entry { Name = Name((false, id)), Reply = true, Run = c => c.WTokens(raw) };
			return null;
		}

		static Dictionary<(bool, int), string> _names;
		static string Name((bool, int) k) => _names.TryGetValue(k, out string s) ? s : "?";

		static Dictionary<(bool, int), Entry> Build()
		{
			// Names from the client's own request classes: SR_<id>_<Name> (DATA), SR_S<id>_<Name> (SERVICE).
			_names = new Dictionary<(bool, int), string>();
			foreach (Type t in typeof(Glib.socket.SocketRequest_Adv).Assembly.GetTypes())
			{
				string[] p = t.Name.Split('_', 3);
				bool svc = p.Length == 3 && p[1].StartsWith("S");
				if (p.Length == 3 && p[0] == "SR" && int.TryParse(svc ? p[1].Substring(1) : p[1], out int n)) _names[(svc, n)] = p[2];
			}
			var map = new Dictionary<(bool, int), Entry>();
			foreach (int id in SendOnly) map[(false, id)] = new Entry { Name = Name((false, id)), Run = c => { } };
			foreach (int id in ServiceSendOnly) map[(true, id)] = new Entry { Name = Name((true, id)), Run = c => { } };
			foreach (MethodInfo m in typeof(Handlers).GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
			{
				Req r = m.GetCustomAttribute<Req>();
				if (r != null) map[(r.Service, r.Id)] = new Entry { Name = Name((r.Service, r.Id)), Reply = r.Reply, Run = m.CreateDelegate<Action<Ctx>>() };
			}
			return map;
		}
	}

	// One request: its fields to read (each read throws when the request is too short) and the reply to write.
	internal class Ctx
	{
		readonly ByteArray _in;
		public readonly ByteArray Out = new ByteArray();
		public readonly PlayerState P;

		public Ctx(ByteArray body, PlayerState p)
		{
			_in = body;
			P = p;
		}

		public int Left => _in.BytesAvailable;
		ByteArray Need(int n) => _in.BytesAvailable >= n ? _in : throw new InvalidDataException("request too short");
		public int U8() => Need(1).ReadUnsignedByte();
		public bool Bool() => Need(1).ReadBoolean();
		public int I16() => Need(2).ReadShort();
		public int U16() => Need(2).ReadUnsignedShort();
		public int I32() => Need(4).ReadInt();
		public long I64() => (long)(uint)I32() << 32 | (uint)I32();
		public string Str8() { int n = U8(); return Need(n).ReadUTF(n); }
		public string Str16() { int n = U16(); return Need(n).ReadUTF(n); }

		public Ctx W8(int v) { Out.WriteByte(v); return this; }
		public Ctx WBool(bool v) { Out.WriteBoolean(v); return this; }
		public Ctx W16(int v) { Out.WriteShort(v); return this; }
		public Ctx W32(int v) { Out.WriteInt(v); return this; }
		public Ctx W64(long v) { Out.WriteLong(v); return this; }
		public Ctx WStr8(string v) { Out.WriteStringByte(v); return this; }
		public Ctx WStr16(string v) { Out.WriteStringShort(v); return this; }
		public Ctx WTokens(string tokens) { Tokens.Write(Out, tokens); return this; }
	}
}
