/*
 * Round-trips values through ByteArray: a short and an int come back byte for byte in big-endian
 * order, a non-ASCII string survives its length prefix, and ClearHandledBytes drops what was
 * already read.
 */
using Xunit;

namespace Brirerix.Tests
{
	// The socket frames are read and written through ByteArray: big-endian, with length-prefixed strings.
	public class ByteArrayTests
	{
		[Fact]
		public void WritesBigEndianAndReadsBackSigned()
		{
			var bytes = new ByteArray();
			bytes.WriteShort(0x1234);
			bytes.WriteInt(-2);
			bytes.WriteStringByte("ключ");
			bytes.Position = 0;

			// The short 0x1234 is read as single bytes: the high byte 0x12 comes first, which
			// proves big-endian order.
			Assert.Equal(0x12, bytes.ReadUnsignedByte());
			Assert.Equal(0x34, bytes.ReadUnsignedByte());
			Assert.Equal(-2, bytes.ReadInt());
			Assert.Equal("ключ", bytes.ReadStringByte());
			// Nothing is left after the string, so the reads used exactly the bytes that were
			// written.
			Assert.Equal(0, bytes.BytesAvailable);
		}

		[Fact]
		public void ClearHandledBytesKeepsOnlyTheUnreadTail()
		{
			var bytes = new ByteArray();
			bytes.WriteShort(-2);
			bytes.WriteByte(7);
			bytes.Position = 0;
			Assert.Equal(-2, bytes.ReadShort());

			// The two bytes of the short have been read, so ClearHandledBytes leaves only the one
			// byte written after them.
			bytes.ClearHandledBytes();

			Assert.Equal(1, bytes.Length);
			// The remaining byte is read next, so the read position now points at the start of the
			// kept tail.
			Assert.Equal(7, bytes.ReadByte());
		}
	}
}
