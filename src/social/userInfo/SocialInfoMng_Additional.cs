/*
 * Caches one additional-info object per uid. The first getInfo call makes it, stores it and asks
 * the loader for its data, and the result fills it once. Later calls return the same object
 * whether or not it is loaded yet, and hasInfo stays false until that result arrives.
 */
using System.Collections.Generic;
using Glib.social.api.info;

namespace Brirerix.social.userInfo
{
	/// <summary>
	/// The users' additional social info by uid, made and loaded on first request.
	/// </summary>
	public class SocialInfoMng_Additional
	{
		private readonly Dictionary<string, SocialInfo_Additional> _infos = new Dictionary<string, SocialInfo_Additional>();
		private readonly IUserInfoLoader _loader = new UserInfoLoader();

		public bool hasInfo(string uid)
		{
			SocialInfo_Additional info;
			return _infos.TryGetValue(uid, out info) && info.hasInfo;
		}

		public SocialInfo_Additional getInfo(string uid)
		{
			SocialInfo_Additional info;
			if (!_infos.TryGetValue(uid, out info))
			{
				info = new SocialInfo_Additional(uid);
				_infos[uid] = info;
				_loader.getAdditionalInfo(uid).addOnce(info.setInfo);
			}
			return info;
		}
	}
}
