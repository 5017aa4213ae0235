// Stands in for the game server's socket: frames (int32 length, u8 type, u32 CRC-32, body) on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Glib.socket;

namespace GameServer
{
	internal class GameSocket
	{
		const int PING = 1, AUTH = 2, DATA = 3, ERROR = 4, SERVICE = 6;
		readonly TcpListener _listener;
		readonly List<Stream> _clients = new List<Stream>();

		public GameSocket(int port)
		{
			_listener = new TcpListener(IPAddress.Loopback, port);
			_listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
			_listener.Start();
			new Thread(Accept) { IsBackground = true, Name = "GameSocket" }.Start();
		}

		public void Stop()
		{
			_listener.Stop();
			lock (_clients)
			{
				foreach (Stream s in _clients) s.Dispose();
				_clients.Clear();
			}
		}

		public int Push(ByteArray body)
		{
			lock (_clients)
			{
				foreach (Stream s in _clients) Send(s, DATA, body);
				return _clients.Count;
			}
		}

		public int Close()
		{
			lock (_clients)
			{
				foreach (Stream s in _clients) s.Dispose();
				return _clients.Count;
			}
		}

		public int Error(int code, string message)
		{
			var b = new ByteArray();
			b.WriteShort(code);
			b.WriteStringShort(message);
			lock (_clients)
			{
				foreach (Stream s in _clients) Send(s, ERROR, b);
				return _clients.Count;
			}
		}

		void Accept()
		{
			try
			{
				while (true)
				{
					TcpClient c = _listener.AcceptTcpClient();
					new Thread(() => Serve(c)) { IsBackground = true }.Start();
				}
			}
			catch (Exception) { }
		}

		void Serve(TcpClient client)
		{
			Stream s = client.GetStream();
			lock (_clients) _clients.Add(s);
			Servers.Log("client connected");
			try
			{
				var head = new byte[4];
				while (true)
				{
					Read(s, head);
					int length = head[0] << 24 | head[1] << 16 | head[2] << 8 | head[3];
					if (length < 1 || length > 1 << 24) throw new IOException("bad frame length " + length);
					var frame = new byte[length];
					Read(s, frame);
					var body = new ByteArray();
					if (length > 5) body.WriteBytes(frame, 5, length - 5);
					body.Position = 0;
					uint hash = length >= 5 ? (uint)(frame[1] << 24 | frame[2] << 16 | frame[3] << 8 | frame[4]) : 0;
					if (length > 5 && hash != Glib.crypto.CRC32.calculate(body)) Servers.Log("frame dropped: bad CRC");
					else Handle(s, frame[0], body);
				}
			}
			catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
			lock (_clients) _clients.Remove(s);
			client.Close();
			Servers.Log("client disconnected");
		}

		static void Read(Stream s, byte[] buf)
		{
			for (int n = 0; n < buf.Length;)
			{
				int r = s.Read(buf, n, buf.Length - n);
				if (r <= 0) throw new IOException("closed");
				n += r;
			}
		}

		void Handle(Stream s, int frameType, ByteArray body)
		{
			if (frameType == PING)
			{
				Interlocked.Increment(ref Servers.Pings);
				var b = new ByteArray();
				b.WriteInt(Handlers.Now);
				Send(s, PING, b);
				return;
			}
			int id = -1;
			string name = frameType == AUTH ? "Auth" : null;
			var c = new Ctx(body, Servers.State);
			try
			{
				if (frameType == DATA || frameType == SERVICE)
				{
					id = c.I16();
					c.Out.WriteShort(id);
				}
				Handlers.Entry h = frameType == AUTH ? Handlers.AuthEntry : Handlers.Find(frameType == SERVICE, id);
				if (h == null) throw new InvalidDataException("unknown request");
				name = h.Name;
				lock (Servers.State) h.Run(c);
				Servers.Log((frameType == AUTH ? "auth" : (frameType == SERVICE ? "service " : "data ") + id) + " " + name + " (" + body.Length + " bytes)" + (h.Reply ? " -> " + c.Out.Length + " bytes" : ", no reply"));
				if (h.Reply) Send(s, frameType, c.Out);
			}
			catch (Exception e) when (!(e is IOException))
			{
				string msg = (frameType == SERVICE ? "service " : "type ") + id + " " + name + ": " + e.Message;
				Servers.Log("ERROR " + msg + " (" + body.Length + " bytes)");
				var b = new ByteArray();
				b.WriteShort(1);
				b.WriteStringShort(msg);
				Send(s, ERROR, b);
			}
		}

		static void Send(Stream s, int frameType, ByteArray body)
		{
			ByteArray o = new SocketMessage(frameType, body.Length > 0 ? body : null).ToOutput();
			var bytes = new byte[o.Length];
			o.Position = 0;
			o.ReadBytes(bytes, 0, bytes.Length);
			lock (s) s.Write(bytes, 0, bytes.Length);
		}
	}
}
