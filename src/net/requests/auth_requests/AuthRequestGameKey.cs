/*
 * Authenticates with a platform id, an advertising id and a session id. The reply is parsed into
 * an AuthResponseDO that carries a state, an optional key, timing data and linked platform ids.
 * InitSendBuffer fills the outgoing buffer, _handle builds the response, and _handleComplete
 * passes it through COMPLETE. AuthState holds the state codes that the parser checks.
 */
using Glib.socket;
using Brirerix.model.account;
using org.osflash.signals;

namespace Brirerix.net.requests.auth_requests
{
    public class AuthRequestGameKey : SocketRequest_Base
    {
        public readonly Promise<AuthResponseDO> COMPLETE = new Promise<AuthResponseDO>();

        protected Pid UserPid;
        protected string UserAdvId;
        
        private AuthResponseDO _authResponseDO;
        private long _sessionId;

        public AuthRequestGameKey(Pid userPid, string userAdvId, long sessionId)
        {
            _sessionId = sessionId;
            UserPid = userPid;
            UserAdvId = userAdvId;
        }

        public void InitSendBuffer()
        {
            _sendBuffer.WriteByte(UserPid.PlatformType);

            // An empty uid is sent as a single zero byte instead of through WriteString; the
            // advertising id below follows the same rule.
            if (string.Empty != UserPid.Uid)
            {
                _sendBuffer.WriteString(UserPid.Uid, true);
            }
            else
            {
                _sendBuffer.WriteByte(0);
            }

            if (string.Empty != UserAdvId)
            {
                _sendBuffer.WriteString(UserAdvId, true);
            }
            else
            {
                _sendBuffer.WriteByte(0);
            }

            _sendBuffer.WriteLong(_sessionId);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            _authResponseDO = AuthResponseDO.fromBuffer(receiveBuffer);
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_authResponseDO);
        }
    }

    public class AuthResponseDO
    {
        private int _state;
        private string _key;
        private int _servertime;
        private int _gid;
        private bool _isService;
        private int _timeout;

        private System.Collections.Generic.List<PlatformLink> _linkedPids;

        public int State
        {
            get { return _state; }
        }

        public string Key
        {
            get { return _key; }
        }

        public int Servertime
        {
            get { return _servertime; }


        }

        public bool IsService
        {
            get { return _isService; }
        }

        public int Gid
        {
            get { return _gid; }
        }

        public int Timeout
        {
            get { return _timeout; }
        }

        public System.Collections.Generic.List<PlatformLink> LinkedPids
        {
            get { return _linkedPids; }
        }

        /// <summary>
        /// Reads the fields in wire order. The key is present only when the state is NEW_KEY; any
        /// other state leaves Key empty, and reading continues at the server time.
        /// </summary>
        public static AuthResponseDO fromBuffer(ByteArray buffer)
        {
            AuthResponseDO result = new AuthResponseDO();
            result._state = buffer.ReadByte();
            result._key = result._state == AuthState.NEW_KEY ? buffer.ReadString(true) : string.Empty;
            result._servertime = buffer.ReadInt();
            result._gid = buffer.ReadInt();
            result._isService = buffer.ReadBoolean();
            result._timeout = buffer.ReadInt();
            result._linkedPids = new System.Collections.Generic.List<PlatformLink>();
            // A short count comes before the linked ids, and each entry is a Pid followed by a
            // bool. Example: a count of 2 yields two PlatformLink entries, while 0 or a negative
            // count yields an empty list.
            for (int i = buffer.ReadShort(); i > 0; --i)
            {
                PlatformLink PlatformLink = new PlatformLink();
                PlatformLink.Pid = Pid.fromBuffer(buffer);
                PlatformLink.SetState(buffer.ReadBoolean());
                // PlatformType is copied from the parsed Pid, not read from the buffer.
                PlatformLink.PlatformType = PlatformLink.Pid.PlatformType;
                result._linkedPids.Add(PlatformLink);
            }

            return result;
        }
    }

    /// <summary>
    /// State codes for AuthResponseDO.State; of these, only NEW_KEY changes how the reply is
    /// parsed.
    /// </summary>
    public class AuthState
    {
        public const int WRONG = 0;
        public const int SUCCESS = 1;
        public const int NEW_KEY = 2;
    }
}
