using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Glib.socket;
using Xunit;

namespace Brirerix.Tests
{
	// The socket frame: int32 length, type byte, then CRC-32 and body; a frame whose hash fails is dropped.
	// The connection: a connect to the server connects, a connection the server drops is seen closed and connects again.
	public class NetTests
	{
		private static ByteArray Body(string text)
		{
			var body = new ByteArray();
			var bytes = Encoding.UTF8.GetBytes(text);
			body.WriteBytes(bytes, 0, bytes.Length);
			return body;
		}

		private static SocketMessage Receive(ByteArray output)
		{
			output.Position = 0;
			var message = new SocketMessage(output.ReadInt());
			message.Read(output);
			return message;
		}

		[Fact]
		public void DataFrameRoundTripsWithTheStandardCrc32()
		{
			var sent = new SocketMessage(SocketTypes.DATA, Body("123456789"));

			Assert.Equal(0xCBF43926u, sent.Hash);
			var received = Receive(sent.ToOutput());

			Assert.Equal(1 + 4 + 9, received.Length);
			Assert.Equal(SocketTypes.DATA, received.Type);
			Assert.True(received.IsValideHash());
			Assert.Equal("123456789", received.Body.ReadUTF(9));
		}

		[Fact]
		public void PingFrameHasNoHashAndACorruptedBodyFailsIt()
		{
			var ping = new SocketMessage(SocketTypes.PING).ToOutput();
			Assert.Equal(5, ping.Length);
			Assert.True(Receive(ping).IsValideHash());

			var output = new SocketMessage(SocketTypes.DATA, Body("abc")).ToOutput();
			output.Position = output.Length - 1;
			output.WriteByte('x');
			Assert.False(Receive(output).IsValideHash());
		}

		[Fact]
		public void ALengthTooShortForTheHashIsRefused()
		{
			var output = new ByteArray();
			output.WriteByte(SocketTypes.DATA);
			output.WriteInt(0);
			output.Position = 0;

			Assert.Throws<ArgumentException>(() => new SocketMessage(3).Read(output));
		}

		// Half of the connects on the loopback complete at once and share one wait handle.
		[Fact]
		public void ADroppedConnectionConnectsAgainToTheSameServerEveryTime()
		{
			var server = new TcpListener(IPAddress.Loopback, 0);
			server.Start();
			var connection = new SocketConnection();
			connection.Init("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port, null);
			try
			{
				for (int i = 0; i < 50; i++)
				{
					connection.Connect();
					Assert.True(connection.Connected);
					server.AcceptTcpClient().Close();
					for (int t = 0; t < 100 && connection.Connected; t++) Thread.Sleep(10);
					Assert.False(connection.Connected);
				}
			}
			finally
			{
				connection.Destroy();
				server.Stop();
			}
		}
	}
}
