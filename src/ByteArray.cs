/*
 * Wraps a MemoryStream as a growable binary buffer that writes and reads big-endian integers,
 * booleans and length-prefixed UTF-8 strings. Reads and writes share the stream's single position:
 * writes land at the current position and advance it, so a caller who has written data must set
 * Position back before reading it. ClearHandledBytes then drops the bytes already read, keeping
 * only the unread tail at the front of a fresh stream.
 */
using System;
using System.IO;
using System.Text;
using Glib.utils;

public class ByteArray
{
    private MemoryStream _stream;

    public ByteArray()
    {
        _stream = new MemoryStream();
    }

    /// <summary>
    /// Grows capacity by exactly one byte when the stream is full, so capacity tracks length
    /// closely instead of doubling.
    /// </summary>
    private void _WriteByte(byte b)
    {
        if(_stream.Length+1> _stream.Capacity)
        {
            _stream.Capacity++;
        }
        _stream.WriteByte(b);
    }

    /// <summary>
    /// Same growth rule for a block: a 10-byte write into a full stream raises capacity by 10.
    /// </summary>
    private void _WriteBytes(byte[] b, int offset, int length)
    {
        if(_stream.Length+length> _stream.Capacity)
        {
            _stream.Capacity+=length;
        }
        _stream.Write(b, offset, length);
    }

    /// <summary>
    /// Compacts the buffer: with Length 10 and Position 4, the 6 unread bytes are copied into a new
    /// stream whose Position is 0, so BytesAvailable stays 6 and Length becomes 6. Nothing happens
    /// when nothing has been read or the buffer is empty.
    /// </summary>
    public void ClearHandledBytes ()
    {
        if (_stream.Position==0 || _stream.Length==0)
        {
            return;
        }
        MemoryStream srcMs=_stream;
        _stream = new MemoryStream();
        int bytesAvailable=(int)srcMs.Length-(int)srcMs.Position;
        // When every byte has been read, the new stream stays empty with Position 0.
        if (bytesAvailable > 0)
        {
            byte[] tempBuffer=new byte[bytesAvailable];
            srcMs.Read(tempBuffer,0,bytesAvailable);
            _WriteBytes(tempBuffer, 0, bytesAvailable);
            _stream.Position=0;
        }
        srcMs.Close();
    }

    public void WriteBoolean(bool v)
    {
        _WriteByte((byte)(v ? 1 : 0));
    }

    public void WriteByte(int v)
    {
        _WriteByte((byte)v);
    }

    /// <summary>
    /// Writes the low 16 bits high byte first, so 0x1234 becomes 0x12 then 0x34.
    /// </summary>
    public void WriteShort(int v)
    {
        _WriteByte((byte)(v >> 8));
        _WriteByte((byte)v);
    }

    public void WriteInt(int v)
    {
        _WriteByte((byte)(v >> 24));
        _WriteByte((byte)(v >> 16));
        _WriteByte((byte)(v >> 8));
        _WriteByte((byte)v);
    }

    /// <summary>
    /// Eight bytes, most significant first.
    /// </summary>
    public void WriteLong(long v)
    {
        _WriteByte((byte)(v >> 56));
        _WriteByte((byte)(v >> 48));
        _WriteByte((byte)(v >> 40));
        _WriteByte((byte)(v >> 32));
        _WriteByte((byte)(v >> 24));
        _WriteByte((byte)(v >> 16));
        _WriteByte((byte)(v >> 8));
        _WriteByte((byte)v);
    }

    /// <summary>
    /// Writes raw UTF-8 bytes with no length prefix, so the reader must already know the byte
    /// count.
    /// </summary>
    public void WriteUTF(string v)
    {
        byte[] bytes=System.Text.Encoding.UTF8.GetBytes(v);
        _WriteBytes(bytes, 0, bytes.Length);
    }

    public void WriteBytes(byte[] bytes, int offset, int length)
    {
        _WriteBytes(bytes, offset, length);
    }

    /// <summary>
    /// Reads from the source buffer at its current position, advancing it, then appends to this
    /// one.
    /// </summary>
    public void WriteBytes(ByteArray bytes, int offset, int length)
    {
        byte[] tempBuffer =new byte[length];
        bytes._stream.Read(tempBuffer,0, length);
        WriteBytes(tempBuffer, 0, length);
    }

    public int BytesAvailable
    {
        get
        {
            return (int)_stream.Length - (int)_stream.Position;
        }
    }

    public int Length
    {
        get
        {
            return (int)_stream.Length;
        }
    }

    public int Position
    {
        get
        {
            return (int)_stream.Position;
        }
        set
        {
            _stream.Position = value;
        }
    }

    /// <summary>
    /// Sign-extends the byte, so 0xFF reads as -1; at end of stream the stream's -1 also reads as
    /// -1.
    /// </summary>
    public int ReadByte()
    {
            return ((sbyte)_stream.ReadByte());
    }

    public int ReadUnsignedByte()
    {
        return _stream.ReadByte();
    }

    public Boolean ReadBoolean()
    {
        return (_stream.ReadByte() != 0);
    }

    /// <summary>
    /// Big-endian and sign-extended through the short cast: bytes 0xFF, 0xFE give 65534, which
    /// becomes -2.
    /// </summary>
    public int ReadShort()
    {
        int ch1 = _stream.ReadByte();
        int ch2 = _stream.ReadByte();
        return (short)((ch2 << 0) + (ch1 << 8));
    }

    /// <summary>
    /// Same bytes as ReadShort without sign extension, so 0xFF, 0xFE give 65534.
    /// </summary>
    public int ReadUnsignedShort()
    {
        int ch1 = _stream.ReadByte();
        int ch2 = _stream.ReadByte();
        return (ch2 << 0) + (ch1 << 8);
    }

    public int ReadInt()
    {
        // The four unsigned bytes are shifted into place most significant first; a first byte of
        // 0x80 or more makes the result negative.
        return ((ReadUnsignedByte() << 24) + (ReadUnsignedByte() << 16) + (ReadUnsignedByte() << 8) + (ReadUnsignedByte() << 0));
    }

    public float  ReadFloat()
    {
        return FloatToIntConverter.IntBitsToFloat(ReadInt());
    }

    /// <summary>
    /// Reads exactly length bytes and decodes them as UTF-8; length 0 gives an empty string.
    /// </summary>
    public string ReadUTF(int length)
    {
        byte[] tempBuffer =new byte[length];

        ReadBytes(tempBuffer, 0, length);
        return new String(System.Text.Encoding.UTF8.GetChars(tempBuffer));
    }

    /// <summary>
    /// The prefix is the UTF-8 byte count, not the character count: "é" writes prefix 2 then two
    /// bytes. Counts above 255 keep only their low 8 bits in the prefix. Null and empty both write
    /// a lone 0, which ReadStringByte returns as an empty string.
    /// </summary>
    public void WriteStringByte(string v)
    {
        if (string.IsNullOrEmpty(v)){
            WriteByte(0);
            return;
        }
        WriteByte(System.Text.Encoding.UTF8.GetByteCount(v));
        WriteUTF(v);
    }

    /// <summary>
    /// Like WriteStringByte with a 2-byte prefix, read back by ReadStringShort.
    /// </summary>
    public void WriteStringShort(string v)
    {
        if (string.IsNullOrEmpty(v)){
            WriteShort(0);
            return;
        }
        WriteShort(System.Text.Encoding.UTF8.GetByteCount(v));
        WriteUTF(v);
    }

    public void WriteStringInt(string v)
    {
        if (string.IsNullOrEmpty(v)){
            WriteInt(0);
            return;
        }
        WriteInt(System.Text.Encoding.UTF8.GetByteCount(v));
        WriteUTF(v);
    }

    /// <summary>
    /// byteLength true picks the 1-byte prefix and false the 2-byte one, so ReadString must be
    /// called with the same flag.
    /// </summary>
    public void WriteString(string v, bool byteLength=true)
    {
        if (byteLength == true)
        {
            WriteStringByte(v);
        }else{
            WriteStringShort(v);
        }
    }

    public string ReadString(bool byteLength=true)
    {
        return byteLength == true ? ReadStringByte() : ReadStringShort();
    }

    public string ReadStringByte()
    {
        int len = ReadUnsignedByte();
        return ReadUTF(len);
    }

    public string ReadStringShort()
    {
        int len = ReadUnsignedShort();
        return ReadUTF(len);
    }

    /// <summary>
    /// Copies length bytes from this buffer's current position into the target buffer at its
    /// position.
    /// </summary>
    public void ReadBytes(ByteArray bytes, int offset, int length)
    {
        byte[] buf =new byte[length];
        _stream.Read(buf,0, length);
        bytes.WriteBytes(buf,0, length);
    }

    public void ReadBytes(byte[] bytes, int offset, int length)
    {
        _stream.Read(bytes, offset, length);
    }

    public void Dispose()
    {
        _stream.Dispose();
    }
}
