/*
 * Social info for the local player, copied once from the social manager's entry for the current
 * user's Uid. If the entry already has data it is applied immediately; otherwise it is applied on
 * the entry's first updated signal. If no entry exists, nothing is applied.
 */
using Brirerix.model.account;
using Brirerix.social;
using Brirerix.social.userInfo;
using Brirerix.userData;
using Mivotix.Di;

namespace Brirerix.modules.playerInfo.info
{
	public class PlayerInfo_SocialUser : PlayerInfo_Social
	{
		[Inject] public SocialManager social;
		[Inject] public UserProxy UserProxy;

		private ISocialInfo_Adv _socialInfo;

		public PlayerInfo_SocialUser(int gid) : base(gid)
		{
		}

		public virtual void init()
		{
			_socialInfo = social.getInfo(UserProxy.Pid.Uid);

			if (_socialInfo != null)
			{
				if (_socialInfo.hasInfo)
					_infoLoaded();
				else
					_socialInfo.updated.addOnce(_infoLoaded);
			}
		}

		private void _infoLoaded()
		{
			fromSocialInfo(UserProxy.Pid.PlatformType, _socialInfo);

			// The reference is dropped once its data has been copied.
			_socialInfo = null;

			_infoAdded();
		}

		public override bool isUpdatable()
		{
			return false;
		}
	}
}
