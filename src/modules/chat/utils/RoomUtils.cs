/*
 * Builds room ids and converts them to and from a byte buffer. The layout is one type byte,
 * followed by the clan id for clan rooms or by two companion gids for P2P rooms. Reading a P2P id
 * goes through roomId_byGid, so its two gids come back sorted whatever order they were stored in.
 */
using Brirerix.modules.chat.data;
using System;

namespace Brirerix.modules.chat.utils
{
    public class RoomUtils
    {

        public static RoomId roomId_byClan(int clanId)
        {
            return new RoomId_Clan()
            {
                clanId = clanId
            };
        }

        /// <summary>
        /// Both gids go through addCompanion, so roomId_byGid(9, 4) and roomId_byGid(4, 9) yield
        /// the same uid, "room.1.4.9".
        /// </summary>
        public static RoomId roomId_byGid(int companion0, int companion1)
        {
            var result = new RoomId_P2P();
            result.addCompanion(companion0);
            result.addCompanion(companion1);
            return result;

        }

        public static RoomId roomId_fromBuffer(ByteArray buffer)
        {
            // A null or exhausted buffer is rejected before any byte is read.
            if (buffer == null || buffer.BytesAvailable == 0) throw new ArgumentException("buffer is invalide");
            // The first byte selects the layout. Any value other than 0 or 1 throws an
            // ArgumentException in the default case.
            int type = buffer.ReadByte();
            switch(type)
            {
                case RoomTypes.CLAN_ROOM:
                    var clanId = buffer.ReadInt();
                    return roomId_byClan(clanId);

                case RoomTypes.P2P_ROOM:
                    var gid1 = buffer.ReadInt();
                    var gid2 = buffer.ReadInt();
                    return roomId_byGid(gid1, gid2);

                default:
                    throw new ArgumentException("Unknown type! type=" + type);
            }
        }

        public static void roomId_toBuffer(RoomId roomId, ByteArray buffer)
        {
            if (roomId == null) throw new ArgumentException("roomId is invalide");
            if (buffer == null) throw new ArgumentException("buffer is invalide");

            // The type byte is written before the switch. For a type other than the two known
            // codes, only that byte is written.
            buffer.WriteByte(roomId.type);
            switch(roomId.type)
            {
                case RoomTypes.CLAN_ROOM:
                    var r1 = roomId as RoomId_Clan;
                    buffer.WriteInt(r1.clanId);
                    break;

                case RoomTypes.P2P_ROOM:
                    var r2 = roomId as RoomId_P2P;
                    // A P2P id must hold exactly two companions, which matches the two ints that
                    // roomId_fromBuffer reads back.
                    if (r2.companions.Count != 2) throw new ArgumentException("roomId_P2P is invalide");
                    buffer.WriteInt(r2.companions[0]);
                    buffer.WriteInt(r2.companions[1]);
                    break;
            }
        }
    }
}
