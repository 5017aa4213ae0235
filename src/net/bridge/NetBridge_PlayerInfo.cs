/*
 * Fetches information about other players. Every method wraps its arguments in one request passed
 * to _request and returns the completion promise. The batch lookups that take a list of gids
 * resolve to a raw ByteArray, which leaves parsing to the caller. GetGids, GetRatingsTop and
 * GetMap resolve to typed values.
 */
using System.Collections.Generic;
using Brirerix.locations;
using Brirerix.model.account;
using Brirerix.net.sock.requests.data_request.playerInfo;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
	public class NetBridge_PlayerInfo : NetBridge_Base, INetBridge_PlayerInfo
	{
		public Promise<List<Pid>> GetGids(List<Pid> list)
		{
			return _request(new SR_1000_GetGids(list)).COMPLETE;
		}
		
		public Promise<ByteArray> GetPublicInfo(List<int> gids)
		{
			return _request(new SR_1001_GetPublicPlayerInfo(gids)).COMPLETE;
		}
		
		public Promise<ByteArray> GetSocialInfo(List<int> gids)
		{
			return _request(new SR_1002_GetSocialPlayerInfo(gids)).COMPLETE;
		}
		
		/// <summary>
		/// The rating key and the whole gid list travel in a single request, so one call covers
		/// every listed player.
		/// </summary>
		public Promise<ByteArray> GetRatingInfo(string ratingKey, List<int> gids)
		{
			return _request(new SR_1003_GetRatingPlayerInfo(ratingKey, gids)).COMPLETE;
		}
		
		public Promise<List<int>> GetRatingsTop(string ratingKey)
		{
			return _request(new SR_1004_GetRatingsTop(ratingKey)).COMPLETE;
		}
		
		public Promise<MapData> GetMap(int gid)
		{
			return _request(new SR_1005_GetPlayerMap(gid)).COMPLETE;
		}
		
		public Promise<ByteArray> GetReputation(List<int> gids)
		{
			return _request(new SR_1006_GetPlayerReputation(gids)).COMPLETE;
		}

		public Promise<ByteArray> GetAcademyLevel(List<int> gids)
		{
			return _request(new SR_1007_GetPlayerAcademyLevel(gids)).COMPLETE;
		}
		
		public Promise<ByteArray> GetHearts(List<int> gids)
		{
			return _request(new SR_1008_GetPlayerHearts(gids)).COMPLETE;
		}

	}
}
