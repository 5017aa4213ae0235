namespace Brirerix.modules.playerInfo.info
{
    /// <summary>
    /// Anything tied to a player gid.
    /// </summary>
    public interface IGidLink
    {
        /// <summary>
        /// id игрока
        /// </summary>
        int gid { get; }
    }
}
