using System;
using System.Text;
using Glib.socket;
using Xunit;

namespace Brirerix.Tests
{
	// The socket frame: int32 length, type byte, then CRC-32 and body; a frame whose hash fails is dropped.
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

			// 0xCBF43926 is the standard CRC-32 check value of the ASCII string "123456789".
			Assert.Equal(0xCBF43926u, sent.Hash);
			var received = Receive(sent.ToOutput());

			// The length counts the type byte, the 4-byte hash and the body (1 + 4 + 9 = 14), but
			// not the length int itself.
			Assert.Equal(1 + 4 + 9, received.Length);
			Assert.Equal(SocketTypes.DATA, received.Type);
			Assert.True(received.IsValideHash());
			Assert.Equal("123456789", received.Body.ReadUTF(9));
		}

		[Fact]
		public void PingFrameHasNoHashAndACorruptedBodyFailsIt()
		{
			var ping = new SocketMessage(SocketTypes.PING).ToOutput();
			// A ping is only the length int and the type byte, with no hash, and still counts as
			// valid.
			Assert.Equal(5, ping.Length);
			Assert.True(Receive(ping).IsValideHash());

			var output = new SocketMessage(SocketTypes.DATA, Body("abc")).ToOutput();
			// Overwriting the last body byte must make the hash check fail.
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

			// A length of 3 leaves no room for the type byte and the hash, so Read throws.
			Assert.Throws<ArgumentException>(() => new SocketMessage(3).Read(output));
		}
	}
}
