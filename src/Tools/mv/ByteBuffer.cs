/*
 * Wraps a byte array with a read cursor. Each read first calls checkRead to make sure enough bytes
 * remain, then decodes through BinUtil and advances the cursor by the width read. The unsigned
 * variants reuse the signed reads and widen the result, so they share the same bounds checks.
 */
using System;
using UnityEngine;

namespace Tools.mv
{
    public class ByteBuffer
    {
        private byte[] _bytes;
        private int _size;
        private int _pos;
        public ByteBuffer(byte[] bytes)
        {
            _bytes = bytes;
            _size = bytes.Length;
            _pos = 0;
        }

        public int Position
        {
            get { return _pos; }
            set
            {
                // Setting Position equal to the size is allowed and marks the end, where any
                // further read fails.
                if (value < 0 || value > _size)
                    throw new ArgumentOutOfRangeException("Invalid position " + value + ". Buffer size:" + _size);
                _pos = value;
            }
        }

        public int Size
        {
            get { return _size; }
        }

        /// <summary>
        /// Copies ln bytes into dst starting at index position, which is an offset in dst and not
        /// in this buffer; the cursor moves by ln.
        /// </summary>
        public byte[] ReadBytes(byte[] dst, int position, int ln)
        {
            checkRead(ln);
            Array.Copy(_bytes, _pos, dst, position, ln);
            _pos += ln;
            return dst;
        }

        public void SkipRead(int bytesCount)
        {
            checkRead(bytesCount);
            _pos += bytesCount;
        }

        public sbyte ReadByte()
        {
            checkRead(1);
            // The raw byte is reinterpreted as signed, so 0xFF returns -1.
            return (sbyte)_bytes[_pos++];
        }

        public short ReadShort()
        {
            checkRead(2);
            short res = BinUtil.BytesToShort(_bytes, _pos);
            _pos += 2;
            return res;
        }

        public int ReadInt()
        {
            checkRead(4);
            int res = BinUtil.BytesToInt(_bytes, _pos);
            _pos += 4;
            return res;
        }

        public float ReadFloat()
        {
            checkRead(4);
            float res = BinUtil.BytesToFloat(_bytes, _pos);
            _pos += 4;
            return res;
        }

        public long ReadLong()
        {
            checkRead(8);
            long res = BinUtil.BytesToLong(_bytes, _pos);
            _pos += 8;
            return res;
        }

        public int ReadUnsignedShort()
        {
            return BinUtil.ShortToUnsignedShort(ReadShort());
        }

        public byte ReadUnsignedByte()
        {
            checkRead(1);
            // Unlike ReadByte, this returns the raw value from 0 to 255.
            return _bytes[_pos++];
        }

        public long ReadUnsignedInt()
        {
            return BinUtil.IntToUnsignedInt(ReadInt());
        }

        public string ReadUtfBytes(int ln)
        {
            return BinUtil.ReadUtfBytes(this, ln);
        }

        private void checkRead(int numBytes)
        {
            // Reading up to exactly the end is allowed: with _pos 6 and _size 8, a 2-byte read
            // passes and a 4-byte read throws.
            if (_pos + numBytes > _size)
            {
                throw new Exception(string.Format("Not enough buffer space to read. position:{0} size:{1} needSpace:{2}", _pos, _size, numBytes));
            }
        }
    }
}
