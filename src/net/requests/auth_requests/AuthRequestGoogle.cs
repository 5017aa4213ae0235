/*
 * Google auth request: its slot in the auth message carries the advertising id and then the server
 * auth code, each written with WriteStringShort.
 */
using Brirerix.model.account;
using Brirerix.social.userInfo;

namespace Brirerix.net.requests.auth_requests
{
    public class AuthRequestGoogle : AuthRequest
    {
        private string userAdvId;
        private string serverAuthCode;

        public AuthRequestGoogle(Pid userPid, string aUserAdvId, string aServerAuthCode, ISocialInfo_Adv info,
            SocialInfo_Additional additionalInfo, int appVer, string refLink = null)
            : base(userPid, info, additionalInfo, appVer, refLink)
        {
            userAdvId = aUserAdvId;
            serverAuthCode = aServerAuthCode;
        }
        
        /// <summary>
        /// The advertising id must be written before the auth code; swapping them changes the
        /// message.
        /// </summary>
        protected override void writeAuthInfo()
        {
            _sendBuffer.WriteStringShort(userAdvId);
            _sendBuffer.WriteStringShort(serverAuthCode);
        }
    }
}
