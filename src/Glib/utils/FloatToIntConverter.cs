using System;

namespace Glib.utils
{
    /// <summary>
    /// Reinterprets the 32 bits of an int as an IEEE 754 float, as a float is sent over the socket.
    /// </summary>
    public static class FloatToIntConverter
    {
        public static float IntBitsToFloat(int bits)
        {
            return BitConverter.Int32BitsToSingle(bits);
        }
    }
}
