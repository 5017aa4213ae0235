/*
 * Player lookup calls. GetGids maps a Pid list to Pids. Most other calls take a gid list and
 * return a raw ByteArray of public, social, rating, reputation, academy level or heart data.
 * GetRatingsTop returns ints for a rating key, and GetMap returns MapData for one gid.
 */
using System.Collections.Generic;
using Brirerix.locations;
using Brirerix.model.account;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
    public interface INetBridge_PlayerInfo: INetBridge
    {
        Promise<List<Pid>>       GetGids            (List<Pid> list);
        Promise<ByteArray>       GetPublicInfo      (List<int> gids);
        Promise<ByteArray>       GetSocialInfo      (List<int> gids);
        Promise<ByteArray>       GetRatingInfo      (string ratingKey, List<int> gids);
        Promise<List<int>>       GetRatingsTop      (string ratingKey);
        Promise<MapData>         GetMap             (int gid);
        Promise<ByteArray>       GetReputation      (List<int> gids);
        Promise<ByteArray>       GetAcademyLevel    (List<int> gids);
        Promise<ByteArray>       GetHearts          (List<int> gids);
    }
}
