/*
 * Turns the raw byte chunks from an IClient into whole SocketMessage values. Init creates a
 * SocketClient, forwards its signals and ties its Update to the tick dispatcher, so every event
 * arrives on a tick. Received chunks are appended to one ByteArray, and each frame starts with a
 * 4-byte length. Once that many bytes are buffered, the message is read, its hash is checked, and
 * RECEIVED or HASH_ERROR fires.
 */
using System;
using Glib.src.utils;
using org.osflash.signals;

namespace Glib.socket
{
    public class SocketConnection
    {
        private String _host;
        private int _port;
        private IClient _client;
        private bool _destroyed = false;
        private SocketMessage _tmp;
        private ByteArray _tmpBuffer;
        private ITickDispatcher _tick;
        public readonly Signal CONNECT = new Signal();
        public readonly Signal DISCONNECT = new Signal();
        public readonly Signal HASH_ERROR = new Signal();
        public readonly Signal CONNECTION_FAIL = new Signal();
        public readonly Signal<string> ERROR = new Signal<string>();
        public readonly Signal<SocketMessage> RECEIVED = new Signal<SocketMessage>();

        public bool Destroyed
        {
            get { return _destroyed; }
        }


        public bool Connected
        {
            get { return  _client != null && _client.Connected; }
	    }

        public String Host
        {
            get { return _host; }
        }

        public int Port
        {
            get { return _port; }
        }

        public void Init(String host, int port, ITickDispatcher tick)
        {
            _tick = tick;
		    _host=host;
		    _port=port;
		    // Init must run before Connect, Close or Send, which use _client without a null check.
		    _client = _initClient();
            _client.CONNECT.add(_onConnected);
            _client.DISCONNECT.add(_onDisconnected);
            _client.ERROR.add(_onError);
            _client.RECEIVED.add(_onReceived);
		    _client.CONNECTION_FAIL.add(_onConnectionFailed);
		    // Without a tick dispatcher nothing calls Update, so queued client events are never
		    // delivered.
		    if(_tick != null)
			    _tick.TICK.add(_onTicked);
	    }

        private void _onConnectionFailed()
        {
            CONNECTION_FAIL.dispatch();
		}

        private void _onTicked()
        {   
		    if (_client!=null)
			    _client.Update();
        }

        private IClient _initClient()
        {
			return new SocketClient();
        }

        public void Connect()
        {
            _client.Connect(_host, _port);
        }

        public void Close()
        {
            _client.Close();
        }

        public void Send(SocketMessage message)
        {
		    _client.Send(message.ToOutput());
        }

        private void _onReceived(Byte[] buffer)
        {
            if (!_client.Connected || _client.Destroyed || buffer == null || buffer.Length == 0)
		    {
				return;
		    }

		    if(_tmpBuffer == null)
		    {
			    _tmpBuffer = new ByteArray();
		    }

		    // New bytes go at the end while the read position is restored. That way a partly read
		    // frame, such as one whose length is already consumed into _tmp, resumes instead of
		    // being lost.
		    var p=_tmpBuffer.Position;
		    _tmpBuffer.Position = _tmpBuffer.Length;
		    _tmpBuffer.WriteBytes(buffer, 0, buffer.Length);
		    _tmpBuffer.Position=p;

		    _HandleBuffer();
        }

        private void _HandleBuffer()
        {
		    // _tmp holds a frame whose length has been read but whose bytes have not all arrived;
		    // it carries over between calls.
		    if(_tmp == null)
		    {
			    if(_tmpBuffer.BytesAvailable < 4)
			    {
					return;
				}

				_tmp = new SocketMessage(_tmpBuffer.ReadInt());
		    }

		    // Example: a first chunk holding the length 9 and then 5 more bytes leaves _tmp
		    // waiting, and a next chunk of 4 or more bytes completes it.
		    if(_tmp!=null && _tmpBuffer.BytesAvailable >= _tmp.Length)
		    {
			    _tmp.Read(_tmpBuffer);
			    var msg=_tmp;
			    // Clears handled bytes and _tmp before dispatching, so the recursive call below
			    // starts on the next frame.
			    _ClearReceivedBuffer();
			    _tmp=null;

			    if(!msg.IsValideHash())
			    {
				    HASH_ERROR.dispatch();
			    }
                else
                {
					RECEIVED.dispatch(msg);
			    }

			    // Handles any further frames already buffered, one per recursive call, unless a
			    // handler destroyed this connection.
			    if (!_destroyed)
			        _HandleBuffer();
            }
        }

        private void _ClearReceivedBuffer()
        {
            if (_tmpBuffer != null)
            {
                _tmpBuffer.ClearHandledBytes();
            }
        }

        private void _onError(String message)
        {
    	    ERROR.dispatch(message);
        }

        private void _onDisconnected()
        {
            DISCONNECT.dispatch();
        }

        private void _onConnected()
        {
            CONNECT.dispatch();
        }

        public void Destroy()
        {
            if (_destroyed)
            {
                return;
            }

            _destroyed = true;

            if (_tick != null)
            {
                _tick.TICK.remove(_onTicked);
                _tick = null;
            }
            
            CONNECT.removeAll();
            DISCONNECT.removeAll();
            HASH_ERROR.removeAll();
            ERROR.removeAll();
            RECEIVED.removeAll();
            CONNECTION_FAIL.removeAll();

		    if(_client != null)
		        _client.Destroy();

            _client = null;
            _tmp = null;

            if(_tmpBuffer != null)
                _tmpBuffer.Dispose();
            _tmpBuffer = null;
	    }
	}
}
