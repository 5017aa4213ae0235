using org.osflash.signals;

namespace Glib
{
    /// <summary>
    /// Byte stream client: Connect, Send, and Update to deliver the queued events through the
    /// signals on the caller's thread.
    /// </summary>
    public interface IClient
    {
        string Host { get; }
        int Port { get; }
        bool Connected { get; }
        bool Destroyed { get; }
        void Connect(string host, int port);
        void Send(ByteArray buffer);
        void Update();
        void Close();
        void Destroy();
        Signal CONNECT { get; }
        Signal DISCONNECT { get; }
        Signal CONNECTION_FAIL { get; }
        Signal<string> ERROR { get; }
        Signal<byte[]> RECEIVED { get; }
    }
}
