using System;
using System.Text;
using Tools.mv;

namespace Tools
{
    /// <summary>
    /// Reads numbers stored big-endian (most significant byte first), as ByteArray does.
    /// </summary>
    public static class BinUtil
    {
        public static short BytesToShort(byte[] b, int pos)
        {
            return (short)(b[pos] << 8 | b[pos + 1]);
        }

        public static int BytesToInt(byte[] b, int pos)
        {
            return b[pos] << 24 | b[pos + 1] << 16 | b[pos + 2] << 8 | b[pos + 3];
        }

        public static long BytesToLong(byte[] b, int pos)
        {
            return (long)BytesToInt(b, pos) << 32 | (uint)BytesToInt(b, pos + 4);
        }

        public static float BytesToFloat(byte[] b, int pos)
        {
            return BitConverter.Int32BitsToSingle(BytesToInt(b, pos));
        }

        public static int ShortToUnsignedShort(short value) => (ushort)value;

        public static long IntToUnsignedInt(int value) => (uint)value;

        /// <summary>The next ln bytes of the buffer as UTF-8 text.</summary>
        public static string ReadUtfBytes(ByteBuffer buffer, int ln)
        {
            return Encoding.UTF8.GetString(buffer.ReadBytes(new byte[ln], 0, ln));
        }
    }
}
