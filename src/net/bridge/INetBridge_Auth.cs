/*
 * Two authorization calls: social authorization, whose refLink defaults to null, and game-key
 * authorization, which takes userAdvId and a long session id.
 */
using Brirerix.model.account;
using Brirerix.net.requests.auth_requests;
using Brirerix.social.userInfo;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
	public interface INetBridge_Auth : INetBridge
	{
		Promise<int, int, int> AuthSocial(Pid userPid, ISocialInfo_Adv info, SocialInfo_Additional additionalInfo, int appVer, string refLink = null);

		Promise<AuthResponseDO> AuthGameKey(Pid userPid, string userAdvId, long sessionId);
	}
}
