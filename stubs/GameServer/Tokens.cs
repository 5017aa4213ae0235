// Stands in for the game server's binary writer of stored payloads: a text of typed values, written big-endian.
using System;
using System.IO;

namespace GameServer
{
	// "u8:1 bool:1 i16:-2 u16:3 i32:4 i64:5 str8:abc str16:a%20b" (strings %-escaped, "str8:" is empty).
	internal static class Tokens
	{
		public static void Write(ByteArray o, string tokens)
		{
			foreach (string t in (tokens ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries))
			{
				int i = t.IndexOf(':');
				string k = i < 0 ? t : t.Substring(0, i), v = i < 0 ? "" : t.Substring(i + 1);
				switch (k)
				{
					case "u8": o.WriteByte(int.Parse(v)); break;
					case "bool": o.WriteBoolean(v == "1" || v == "true"); break;
					case "i16": case "u16": o.WriteShort(int.Parse(v)); break;
					case "i32": o.WriteInt((int)long.Parse(v)); break;
					case "i64": o.WriteLong(long.Parse(v)); break;
					case "str8": o.WriteStringByte(Uri.UnescapeDataString(v)); break;
					case "str16": o.WriteStringShort(Uri.UnescapeDataString(v)); break;
					default: throw new InvalidDataException("bad token " + t);
				}
			}
		}

		public static ByteArray Bytes(string tokens)
		{
			var b = new ByteArray();
			Write(b, tokens);
			b.Position = 0;
			return b;
		}
	}
}
