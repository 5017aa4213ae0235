/*
 * Auth request with an empty platform slot: writeAuthInfo writes nothing, so the app version
 * follows the uid directly.
 */
using Brirerix.model.account;
using Brirerix.social.userInfo;

namespace Brirerix.net.requests.auth_requests
{
    public class AuthRequestAndriodAdv : AuthRequest
    {
        public AuthRequestAndriodAdv(Pid userPid, ISocialInfo_Adv info, SocialInfo_Additional additionalInfo, int appVer, string refLink = null)
            : base(userPid, info, additionalInfo, appVer, refLink)
        {
        }

        protected override void writeAuthInfo()
        {
            
        }
    }
}
