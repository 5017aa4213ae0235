/*
 * Checksum helpers. Byte arrays and ByteArray buffers get a standard reflected CRC-32, while the
 * string overload returns the first four bytes of an MD5 digest of the string's UTF-8 form as an
 * Int32.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Glib.crypto
{
    public class CRC32
    {
        public static Int32 calculate(string inputString)
        {
            MD5 md5Hasher = MD5.Create();
            byte[] hashed = md5Hasher.ComputeHash(Encoding.UTF8.GetBytes(inputString));
            return BitConverter.ToInt32(hashed, 0);
        }

        public static uint calculate(ByteArray buffer)
        {
            if (buffer == null) throw new ArgumentNullException("buffer is null!");

            // The read position is saved and restored, so hashing leaves the buffer where it was.
            int position = buffer.Position;
            buffer.Position = 0;
            byte[] bytes = new byte[buffer.Length];
            buffer.ReadBytes(bytes, 0, buffer.Length);
            buffer.Position = position;
            return calculate(bytes);
        }

        public static uint calculate(byte[] buffer)
        {   
            int bufferSize = buffer.Length;
            // Reflected CRC-32 with polynomial 0xEDB88320, an all-ones start value and a final
            // inversion. The input '123456789' gives 0xCBF43926, and an empty array gives 0.
            uint checksum = 0xFFFFFFFF;
            uint crc32;
            // The 256-entry lookup table is rebuilt on every call.
            uint[] table = new uint[256];
            for (int i = 0; i < 256; i++)
            {
                crc32 = (uint)i;
                for (int j = 8; j > 0; j--)
                {
                    if ((crc32 & 0x01) == 0x01)
                    {
                        crc32 = (crc32 >> 1) ^ 0xEDB88320;
                    }
                    else
                    {
                        crc32 = (crc32 >> 1);
                    }
                }
                table[i] = crc32;
            }

            for (int i = 0; i < bufferSize; i++)
            {
                // Each byte is XORed with the low byte of the running value to index the table,
                // and the running value is shifted right by eight before the XOR with the table
                // entry.
                checksum = (checksum >> 8) ^ table[buffer[i] ^ (checksum & 0xFF)];
            }
            return ~checksum;
        }
    }
}
