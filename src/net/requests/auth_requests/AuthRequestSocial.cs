/*
 * Social-network auth request whose slot carries a session string for the Ok network only,
 * followed by the auth key and the session id from settings.
 */
using Brirerix.model.account;
using Brirerix.model.brirerix;
using Brirerix.social.userInfo;

namespace Brirerix.net.requests.auth_requests
{
   
    public class AuthRequestSocial : AuthRequest
    {
        public AuthRequestSocial(Pid userPid, ISocialInfo_Adv info, SocialInfo_Additional additionalInfo, int appVer, string refLink = null)
            : base(userPid, info, additionalInfo, appVer, refLink)
        {
        }

        protected override void writeAuthInfo()
        {
            // Only Ok users get the extra session string, so what this slot contains depends on
            // the platform.
            if (UserPid.PlatformType == SocNetworkTypes.Ok)
            {
                _sendBuffer.WriteStringShort(global::model.brirerix.AppSettings.sess_id);
            }

            _sendBuffer.WriteStringByte(global::model.brirerix.AppSettings.auth_key);
            _sendBuffer.WriteLong(Settings.SessionId);
        }
    }
}
