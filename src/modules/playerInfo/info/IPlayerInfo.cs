using Brirerix.modules.playerInfo.info;
using org.osflash.signals;

namespace Brirerix.modules.playerInfo.info
{
    /// <summary>
    /// Player info filled from the server; updatedSgn fires after updates.
    /// </summary>
    public interface IPlayerInfo:IGidLink
    {
        /// <summary>
        /// <see langword="true"/> если со стороны сервера инфа отдана.
        /// </summary>
        bool hasInfo { get; }

        Signal updatedSgn { get; }

        void toUpdate();
        /// <summary>
        /// Reads the fields from a byte buffer.
        /// </summary>
        void fromBuffer(ByteArray buffer);
        void toDefault();

        bool isUpdatable();
    }
}
