// Stands in for the game server's profile options: the options the client saves (1) and reads at start (105).
using System;
using System.Linq;

namespace GameServer
{
	internal static partial class Handlers
	{
		// request: i16 option id, i16 length, payload (Opt_Base.toBuffer); kept as hex by id
		[Req(1, Reply = false)]
		static void ChangeOption(Ctx c)
		{
			int id = c.I16(), n = c.I16();
			var b = new byte[n];
			for (int i = 0; i < n; i++) b[i] = (byte)c.U8();
			c.P.Options[id] = Convert.ToHexString(b);
		}

		// reply: i16 count, then per option i16 id, i16 length, payload (ProfileOptions._initOptions)
		[Req(105)]
		static void ProfileOptionsInit(Ctx c)
		{
			c.W16(c.P.Options.Count);
			foreach (var o in c.P.Options.OrderBy(o => o.Key))
			{
				byte[] b = Convert.FromHexString(o.Value);
				c.W16(o.Key).W16(b.Length);
				foreach (byte x in b) c.W8(x);
			}
		}
	}
}
