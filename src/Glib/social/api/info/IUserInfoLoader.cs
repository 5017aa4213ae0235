/*
 * Social network queries returning Promises: friend lists, user data by uid, the balance, and
 * additional info for one or several uids; destroy ends the loader.
 */
using System.Collections.Generic;
using Glib.social.data.user;
using org.osflash.signals;

namespace Glib.social.api.info
{
	public interface IUserInfoLoader
	{
		Promise<List<UserSocialData>> loadAppFriends();
		Promise<List<UserSocialData>> loadUserFriends();
		Promise<List<UserSocialData>> loadUsersInfo(List<string> uids);
		Promise<UserSocialData> loadUserInfo(string uid);
		Promise<int> getBalance();
		Promise<List<AdditionalInfo>> getAdditionalInfos(List<string> uids);
		Promise<AdditionalInfo> getAdditionalInfo(string uid);
		void destroy();
	}
}
