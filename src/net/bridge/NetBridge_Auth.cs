/*
 * Authentication bridge. Each call builds an auth request, prepares its send buffer before handing
 * it to _auth, and returns the request's COMPLETE promise. The social variant also takes an
 * optional refLink that defaults to null.
 */
using org.osflash.signals;

using Brirerix.model.account;


using Brirerix.net.requests.auth_requests;
using Brirerix.social.userInfo;

namespace Brirerix.net.bridge
{
	public class NetBridge_Auth : NetBridge_Base, INetBridge_Auth
	{

		public NetBridge_Auth ()
		{
		}

		public Promise<int, int, int> AuthSocial (Pid userPid, ISocialInfo_Adv info, SocialInfo_Additional additionalInfo, int appVer, string refLink = null)
		{
			AuthRequest request = new AuthRequestSocial (userPid, info, additionalInfo, appVer, refLink);
			request.InitSendBuffer ();
			_auth (request);
			return request.COMPLETE;
		}

		public Promise<AuthResponseDO> AuthGameKey (Pid userPid, string userAdvId, long sessionId)
		{
			AuthRequestGameKey request = new AuthRequestGameKey (userPid, userAdvId, sessionId);
			request.InitSendBuffer ();
			_auth (request);
			return request.COMPLETE;
		}
	}
}
