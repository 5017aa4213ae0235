/*
 * Represents one framed message: a 4-byte length, a 1-byte type, and, only when there is a body, a
 * 4-byte CRC32 of the body followed by the body itself. The length counts everything after itself.
 * The first constructor builds an outgoing message; the length-only one starts an incoming message
 * that Read fills in.
 */
using System;
using Glib.crypto;

namespace Glib.socket
{
    public class SocketMessage
    {
        private static readonly int HASH_LENGTH = 4;
        private static readonly int TYPE_LENGTH = 1;
        private int _type;
        private int _length;
        private UInt32 _hash;
        private ByteArray _body;

        public SocketMessage(int type, ByteArray body = null)
        {
            _type = type;
		    _body = body;
		    _hash = HasBody ? CRC32.calculate(_body) : 0;
		    // Example: a 10-byte body gives 1 + 10 + 4 = 15, and no body gives 1.
		    _length = HasBody ? TYPE_LENGTH + _body.Length + HASH_LENGTH : TYPE_LENGTH;
	    }

	    public SocketMessage(int length)
	    {
		    _length = length;
	    }

	    public int Type { get { return _type;} }

	    public ByteArray Body { get { return _body;} }

	    public int Length { get { return _length;} }

	    public uint Hash { get { return _hash;} }

	    public bool IsValideHash()
	    {
		    if(!HasBody)
		    {
				return true;
			}

		    var h=CRC32.calculate(_body);
		    return h==_hash;
	    }

	    public bool HasBody
	    {
	        get { return _body != null && _body.Length > 0; }
	    }

	    public ByteArray ToOutput()
	    {
		    var result=new ByteArray();
		    result.WriteInt(_length);
		    result.WriteByte(_type);
		    if(HasBody)
		    {
			    result.WriteInt((int)_hash);
			    _body.Position=0;
			    result.WriteBytes(_body, 0, _body.Length);
		    }

		    return result;
	    }

	    public void Read(ByteArray buffer)
	    {
		    if(buffer == null)
		    {
				throw new ArgumentNullException("buffer==null");
		    }

		    // Valid lengths are 1 (type only) or 5 and above; lengths 2 to 4 would leave no room
		    // for the hash.
		    if(_length < TYPE_LENGTH || (_length > TYPE_LENGTH && _length < TYPE_LENGTH + HASH_LENGTH))
		    {
				throw new ArgumentException("Invalid message length! Length=" + _length);
		    }

		    if(_length>buffer.Length)
		    {
				throw new ArgumentException("length>buffer.Length");
		    }

		    _type=buffer.ReadByte();
		    // The body is the rest of the frame: a length of 15 reads 15 - 1 - 4 = 10 body bytes.
		    if (_length > 1)
		    {
			    _hash=(uint)buffer.ReadInt();
			    _body=new ByteArray();
				buffer.ReadBytes(_body, 0, _length - TYPE_LENGTH - HASH_LENGTH);
			    _body.Position=0;
		    }
    	}
	}
}
