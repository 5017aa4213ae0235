/*
 * Implements IUserInfoLoader by answering every request at once. Each method builds a new Promise,
 * dispatches a fixed result on it before returning, and hands it back. List and object results are
 * always null and getBalance yields -1, so callers must handle a null payload. destroy has no
 * state to release.
 */
using System.Collections.Generic;
using Glib.social.data.user;
using org.osflash.signals;

namespace Glib.social.api.info
{
	public class UserInfoLoader : IUserInfoLoader

	{
		public Promise<List<UserSocialData>> loadAppFriends()
		{
			Promise<List<UserSocialData>> promise = new Promise<List<UserSocialData>>();
			promise.dispatch(null);
			return promise;
		}

		public Promise<List<UserSocialData>> loadUserFriends()
		{
			Promise<List<UserSocialData>> promise = new Promise<List<UserSocialData>>();
			promise.dispatch(null);
			return promise;
		}

		public Promise<List<UserSocialData>> loadUsersInfo(List<string> uids)
		{
			Promise<List<UserSocialData>> promise = new Promise<List<UserSocialData>>();
			promise.dispatch(null);
			return promise;
		}

		public Promise<UserSocialData> loadUserInfo(string uid)
		{
			Promise<UserSocialData> promise = new Promise<UserSocialData>();
			promise.dispatch(null);
			return promise;
		}

		public Promise<int> getBalance()
		{
			Promise<int> promise = new Promise<int>();
			// Uses -1 rather than null because Promise<int> carries a value type.
			promise.dispatch(-1);
			return promise;
		}

		public Promise<List<AdditionalInfo>> getAdditionalInfos(List<string> uids)
		{
			Promise<List<AdditionalInfo>> promise = new Promise<List<AdditionalInfo>>();
			promise.dispatch(null);
			return promise;
		}

		public Promise<AdditionalInfo> getAdditionalInfo(string uid)
		{
			Promise<AdditionalInfo> promise = new Promise<AdditionalInfo>();
			promise.dispatch(null);
			return promise;
		}

		public void destroy()
		{
		}
	}
}
