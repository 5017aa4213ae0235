/*
 * Wraps a TcpClient so that its asynchronous events reach callers on the thread that calls Update.
 * Socket callbacks never fire the signals themselves: they queue _Notify objects under _lock, and
 * Update copies and clears the queue and runs them in order. Connect waits on the calling thread
 * for up to the connect timeout and retries a failed connect RECONNECT_COUNT times; once
 * connected, one receive is kept pending at a time. Destroy closes the socket, drops queued
 * notifications and removes every listener.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using org.osflash.signals;

namespace Glib.socket
{
    internal class SocketClient : IClient
    {
        public const string CONNECT_FAIL = "CONNECT_FAIL";
        public const string CONNECT_TIMEOUT = "CONNECT_TIMEOUT";
        public const string IO_ERROR = "IO_ERROR";

        public const int TCP_CLIENT_SEND_TIMEOUT = 100;
        public const int TCP_CLIENT_READ_TIMEOUT = 1000;
	    public const int TCP_CLIENT_CONNECT_TIMEOUT = 15;
	    
        private TcpClient _client;
        private String _host;
        private int _port;
        private bool _destroyed = false;
        private Byte[] _received;
        private IAsyncResult _recieve;
        private IAsyncResult _connect;
        
        private Signal _CONNECT = new Signal();
        private Signal _DISCONNECT = new Signal();
        private Signal _CONNECTION_FAIL = new Signal();
        private Signal<string> _ERROR = new Signal<string>();
        private Signal<byte[]> _RECEIVED = new Signal<byte[]>();

        private object _lock = new object();

        /// <summary>
        /// _n is the notification queue, and it is the only state guarded by _lock. Socket callback
        /// threads and Update both touch it.
        /// </summary>
        private List<_Notify> _n = new List<_Notify>();
        private const int CLOSED = 0;
        private const int WORKED = 1;
        private const int RECONNECT_COUNT = 5;
        private int _reconnectCount;
        /// <summary>
        /// _state is WORKED from a successful connect until _close. Update and Send use it to tell
        /// a dropped connection (WORKED but no longer Connected) from one that was never opened.
        /// </summary>
        private int _state = CLOSED;

        public string Host
        {
            get { return _host; }
        }

        public int Port
        {
            get { return _port;}
        }

        public bool Connected
        {
            get { return _client != null && _client.Connected; }
        }

        public bool Destroyed
        {
            get { return _destroyed; }
        }

        public void Update()
        {
            if (_destroyed)
            {
                return;
            }

		    // A connection lost without Close, for example after the zero-byte read in
		    // _receiveCallback, is closed here. That queues DISCONNECT, which the queue below
		    // delivers in this same call.
		    if(!Connected && _state==WORKED)
		    {
			    _close();
		    }

		    lock(_lock)
		    {
			    if(_n.Count == 0)
				    return;

			    // The queue is copied and cleared before running the notifications. Handlers still
			    // run inside the lock, so a socket thread calling _addNotify meanwhile waits until
			    // they finish.
			    var n = new List<_Notify>(_n);
			    _n.Clear();
			    foreach (var _Notify in n)
			    {
				    _Notify.Execute();
			    }
		    }
	    }

	    private void _addNotify(_Notify n)
	    {
		    if(n == null)
			    return;

		    lock(_lock)
		    {
			    _n.Add(n);
		    }
	    }

	    public void Close()
	    {
            if (_destroyed)
            {
                throw new InvalidOperationException("Socket is destroyed!");
            }

            if (!Connected)
            {
                return;
            }

            // Passes false, so a close the caller asked for queues no DISCONNECT.
            _close(false);
	    }

	    private void _close(bool useNotify = true)
	    {
		    _state = CLOSED;
		    _recieve = null;
		    _connect = null;

            if (_client != null)
            {
                _client.Close();
            }

            _client = null;

		    if(useNotify)
		    {
			    _addNotify(new _NotifySimple(DISCONNECT));
		    }
	    }

	    public void Connect(string host, int port)
	    {
            if (_destroyed)
            {
                throw new InvalidOperationException("Socket is destroyed!");
            }

            if (String.IsNullOrEmpty(host))
            {
                throw new ArgumentException("host is null!");
            }

		    // A repeat call with the same host and port is ignored while connected; once
		    // disconnected, closed or out of retries it connects again.
		    if(_host==host && _port==port && Connected)
		    {
			    return;
		    }

            if (Connected)
            {
                throw new InvalidOperationException("Socket is connected!");
            }

		    // Each Connect call gets the full reconnect budget.
		    _reconnectCount = RECONNECT_COUNT;
		    _host = host;
		    _port = port;
		    connect();
	    }
        

        private void connect()
        {
            // A client left from an earlier attempt or a retry is closed and disposed. Errors
            // there are only logged, so the new attempt still goes ahead.
            if (_client != null)
            {
                try
                {
                    if (_client.Connected)
                    {
                        _client.Close();
                    }
                    _client.Dispose();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
        }

            _client = new TcpClient();
            // _client is passed as the async state so the callback can tell whether this attempt
            // is still the current one.
            IAsyncResult connect = _connect = _client.BeginConnect(_host, _port, _onConnectedClb, _client);

            // The handle is the result's own (a connect that completes at once shares it), so it
            // is not closed here.
            var wait = connect.AsyncWaitHandle;
            // Blocks the calling thread for up to TCP_CLIENT_CONNECT_TIMEOUT seconds. On timeout
            // CONNECT_TIMEOUT is queued for ERROR; the attempt itself is not cancelled here.
            if (!wait.WaitOne(TimeSpan.FromSeconds(TCP_CLIENT_CONNECT_TIMEOUT), false))
            {
                _addNotify(new _NotifyError(CONNECT_TIMEOUT, ERROR));
            }
        }

	    /// <summary>
	    /// Runs on a socket thread. EndConnect failures are only logged; the Connected check below
	    /// decides success or retry, unless Destroy, Close or a newer connect dropped this client.
	    /// </summary>
	    private void _onConnectedClb(IAsyncResult ar = null)
	    {
            var client = (TcpClient)ar.AsyncState;
            try
		    {
				client.EndConnect(ar);
			    _connect = null;
		    }
		    catch(Exception e)
		    {
                Console.WriteLine(e);
			}

            if (client != _client)
            {
                return;
            }

        if (client.Connected)
		    {
			    _state = WORKED;
			    _addNotify(new _NotifySimple(CONNECT));
			    _receive();
		    }
            else
            {
			    ConnectError(CONNECT_FAIL);
		    }
	    }

	    private void ConnectError(string errorMessage)
	    {
            // With RECONNECT_COUNT at 5, a host that keeps refusing produces five CONNECTION_FAIL
            // notifications and five new attempts, six tries in all. After that comes one ERROR
            // carrying the message, such as CONNECT_FAIL.
            if (_reconnectCount > 0)
		    {
			    _addNotify(new _NotifySimple(CONNECTION_FAIL));
			    _reconnectCount--;
			    connect();
		    }
            else
            {
			    _addNotify(new _NotifyError(errorMessage, ERROR));
		    }
	    }

	    private void _receive()
	    {
            if (_client == null)
            {
                return;
            }

            if (!_client.Connected)
            {
                _close();
                return;
            }

            if (_received == null)
            {
				// The 2048-byte buffer is allocated once and reused by every receive. Only one
				// receive is pending at a time, because the next one starts after the previous
				// result has been copied out.
				_received = new Byte[2048];
			}

            _recieve = _client.Client.BeginReceive(_received, 0, _received.Length, SocketFlags.None, _receiveCallback, _client);
	    }

	    /// <summary>
	    /// A zero-byte read means the server closed the connection: the client closes, and Update
	    /// notices the lost connection.
	    /// </summary>
	    private void _receiveCallback(IAsyncResult ar)
	    {
            _recieve = null;
            var count = 0;
            try
            {
                count = _client.Client.EndReceive(ar);
		    }
		    catch(Exception e)
		    {
			    if(Connected)
			    {
				    _addNotify(new _NotifyError(e.Message, ERROR));
			    }
			    return;
		    }

            if (count > 0)
            {
                // Copies just the received count out of the shared buffer, so the queued bytes
                // stay intact when the next receive overwrites it.
                var bytes = _received.Take(count).ToArray();
				_addNotify(new _NotifyReceived(bytes, _RECEIVED));
            }
            else
            {
                ((TcpClient)ar.AsyncState).Close();
                return;
            }

            // The next receive starts only after this one is handled, which keeps chunks in order.
            _receive();
	    }

	    public void Send(ByteArray buffer)
	    {
            if (buffer == null)
            {
				throw new ArgumentException("buffer is null!");
		    }

            if (buffer.Length == 0)
            {
				throw new ArgumentException("buffer is empty!");
			}

            if (_destroyed)
            {
                throw new InvalidOperationException("Socket is destroyed!");
            }

            // As in Update, a dropped connection that is not yet closed is closed here and queues
            // DISCONNECT; the data is not sent.
            if (!Connected && _state == WORKED)
            {
                _close();
                return;
            }

            if (!Connected)
            {
                return;
            }

		    // Reads the whole ByteArray from position 0, whatever its current position, into a
		    // plain array for Socket.Send.
		    buffer.Position = 0;
		    var localBuffer = new Byte[buffer.Length];
		    buffer.ReadBytes(localBuffer, 0, buffer.Length);

		    var sendedLen = 0;
		    try
		    {
			    sendedLen = _client.Client.Send(localBuffer);
		    }
		    catch(Exception e)
		    {
			    if(Connected)
			    {
				    _addNotify(new _NotifyError(e.Message, ERROR));
			    }

			    return;
		    }

		    if(sendedLen != localBuffer.Length)
		    {
			    throw new Exception("Send::error! sended.len!=localBuffer.Length");
		    }
	    }

	    public void Destroy()
	    {
            if (_destroyed)
            {
                return;
            }

            _destroyed = true;
            // Closes without queuing DISCONNECT, and the queue is cleared as well, so no pending
            // notification reaches a listener after Destroy.
            _close(false);

		    lock(_lock)
		    {
			    _n.Clear();
		    }
            
		    CONNECT.removeAll ();
		    DISCONNECT.removeAll ();
		    ERROR.removeAll ();
		    RECEIVED.removeAll ();
	        CONNECTION_FAIL.removeAll();
	    }

	    public Signal CONNECT { get { return _CONNECT; } }

	    public Signal DISCONNECT
        {
            get { return _DISCONNECT; }
	    }

	    public Signal CONNECTION_FAIL
        {
            get { return _CONNECTION_FAIL; }
        }

	    public Signal<string> ERROR
        {
            get { return _ERROR; }
	    }

	    public Signal<byte[]> RECEIVED
        {
            get { return _RECEIVED; }
	    }
    }
}
