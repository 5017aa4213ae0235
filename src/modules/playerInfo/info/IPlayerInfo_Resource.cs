/*
 * Extends IPlayerInfo with a single resource ItemPoint.
 */
using Brirerix.modules.playerInfo.info;
using Brirerix.items;

namespace Brirerix.modules.playerInfo.info
{
    public interface IPlayerInfo_Resource : IPlayerInfo
    {
        ItemPoint resource { get; }
    }
}
