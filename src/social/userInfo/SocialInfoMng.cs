using System.Collections.Generic;
using Glib.social.api.info;
using Glib.social.data.user;

namespace Brirerix.social.userInfo
{
	/// <summary>
	/// The users' social info by uid. An entry is made and loaded on first request; without data from the network
	/// it becomes default.
	/// </summary>
	public class SocialInfoMng
	{
		private readonly Dictionary<string, SocialInfo> _infos = new Dictionary<string, SocialInfo>();
		private IUserInfoLoader _loader;

		public IUserInfoLoader getLoader()
		{
			if (_loader == null)
			{
				_loader = new UserInfoLoader();
			}
			return _loader;
		}

		public bool hasInfo(string uid)
		{
			SocialInfo info;
			return _infos.TryGetValue(uid, out info) && info.hasInfo;
		}

		public SocialInfo getInfo(string uid)
		{
			SocialInfo info;
			if (!_infos.TryGetValue(uid, out info))
			{
				info = new UserSocialInfo(uid);
				_infos[uid] = info;
				getLoader().loadUserInfo(uid).addOnce(delegate(UserSocialData data)
				{
					if (data != null) info.setInfo(data);
					else info.toDefault();
				});
			}
			return info;
		}
	}
}
