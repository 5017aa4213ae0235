/*
 * Base for socket auth requests. InitSendBuffer writes, in a fixed order, the user id, subclass
 * auth data, app version, an optional profile block and the referral link. The reply gives the
 * server time, a gid and an optional timeout. Subclasses supply only writeAuthInfo. InitSendBuffer
 * must run before the request is sent; the reply is parsed in _handle and reported through
 * COMPLETE from _handleComplete.
 */
using Glib.socket;
using Brirerix.model.account;
using Brirerix.model.brirerix;
using Brirerix.social.userInfo;
using org.osflash.signals;

namespace Brirerix.net.requests.auth_requests
{
    public abstract class AuthRequest : SocketRequest_Base
    {
        /// <summary>
        /// Carries the server time, gid and timeout, in that order.
        /// </summary>
        public readonly Promise<int, int, int> COMPLETE = new Promise<int, int, int>();

        protected Pid UserPid;
        protected ISocialInfo_Adv _info;
        protected SocialInfo_Additional _additionalInfo;

        private int _servertime;
        private int _gid;
        private int _timeout;
        private int _appVer;
        private string _refLink;

        public AuthRequest(Pid userPid, ISocialInfo_Adv info, SocialInfo_Additional additionalInfo, int appVer, string refLink = null)
        {
            UserPid = userPid;
            _info = info;
            _additionalInfo = additionalInfo;
            _appVer = appVer;
            _refLink = refLink;
        }

        public void InitSendBuffer()
        {
            _sendBuffer.WriteByte(UserPid.PlatformType);
            _sendBuffer.WriteStringByte(UserPid.Uid);
            // Subclass data goes between the uid and the app version, so anything it writes shifts
            // every later field.
            writeAuthInfo();



            _sendBuffer.WriteInt(_appVer);

            
            // Profile data goes out only for a real, non-default profile; the boolean tells the
            // reader whether the block follows.
            bool _hasInfo = _info != null && _info.hasInfo && !_info.isDefault;
            _sendBuffer.WriteBoolean(_hasInfo);
            if (_hasInfo)
            {
              

                // Each null string is replaced by a zero whose width matches its write call: a
                // byte for WriteString(..., true) and a short for WriteString(..., false).
                if (_info.name != null)
                {
                    _sendBuffer.WriteString(_info.name, true);
                }
                else
                {
                    _sendBuffer.WriteByte(0);
                }

                if (_info.surname != null)
                {
                    _sendBuffer.WriteString(_info.surname, true);
                }
                else
                {
                    _sendBuffer.WriteByte(0);
                }

                _sendBuffer.WriteBoolean(_info.isMan);

                if (_info.small_ava != null)
                {
                    _sendBuffer.WriteString(_info.small_ava, false);
                }
                else
                {
                    _sendBuffer.WriteShort(0);
                }

                if (_info.midi_ava != null)
                {
                    _sendBuffer.WriteString(_info.midi_ava, false);
                }
                else
                {
                    _sendBuffer.WriteShort(0);
                }

                if (_info.big_ava != null)
                {
                    _sendBuffer.WriteString(_info.big_ava, false);
                }
                else
                {
                    _sendBuffer.WriteShort(0);
                }

                _sendBuffer.WriteInt(_info.birthday);

                
                // The balance is sent only when the info is a UserSocialInfo that has a balance;
                // the flag comes before the optional int.
                UserSocialInfo _userSocialInfo = _info as UserSocialInfo;
                bool _hasUserBalance = _userSocialInfo != null && _userSocialInfo.user_balance != null;
                _sendBuffer.WriteBoolean(_hasUserBalance);
                if (_hasUserBalance)
                {
                    _sendBuffer.WriteInt(_userSocialInfo.user_balance.value);
                }
                
                // The payer block is nested inside the profile block, so it is never written
                // without profile data.
                bool _hasAdditionalInfo = _additionalInfo != null && _additionalInfo.hasInfo && !_additionalInfo.isDefault;
                
               
                _sendBuffer.WriteBoolean(_hasAdditionalInfo);
                if (_hasAdditionalInfo)
                {
                    _sendBuffer.WriteBoolean(_additionalInfo.app_payer);
                    _sendBuffer.WriteBoolean(_additionalInfo.ok_payer);
                }
            }

            // The referral link is always written, as a short zero when it is null or empty, so
            // the message always ends with this field.
            if(!string.IsNullOrEmpty(_refLink))
                _sendBuffer.WriteStringShort(_refLink);
            else
                _sendBuffer.WriteShort(0);
        }

        protected abstract void writeAuthInfo();

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);

            _servertime = receiveBuffer.ReadInt();
            _gid = receiveBuffer.ReadInt();
            // The timeout is optional: it is read only when at least four bytes remain, and
            // otherwise stays 0.
            if(receiveBuffer.BytesAvailable >= 4) _timeout = receiveBuffer.ReadInt();
        }
		
        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_servertime, _gid, _timeout);
        }
        public int Servertime { get { return _servertime; } }
        public int Gid { get { return _gid; } }
        public int Timeout { get { return _timeout; } }
    }
}
