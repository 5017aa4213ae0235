/*
 * Parses a map description from a ByteArray: the grid's first cell and size, a list of area items
 * that each carry a flag, and a list of StateModel objects.
 */
using System.Collections.Generic;
using Brirerix.gameObjs;

namespace Brirerix.locations
{
    public class MapData
    {
        public List<AreaItem> Areas { get; } = new List<AreaItem>();
        public List<StateModel> Objects { get; } = new List<StateModel>();

        public int FirstCell { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        /// <summary>
        /// Fields are read strictly in sequence, so the order here must match the layout of the
        /// data being read.
        /// </summary>
        public static MapData fromBuffer(ByteArray buffer)
        {
            MapData mapData = new MapData();
            mapData.FirstCell = buffer.ReadInt();
            mapData.Width = buffer.ReadShort();
            mapData.Height = buffer.ReadShort();
            int count = buffer.ReadByte();
            
            // Each entry here is a short followed by a boolean, read only to move the buffer past
            // them; nothing is kept.
            for (; count > 0; count--)
            {
                buffer.ReadShort();
                buffer.ReadBoolean();
            }
            
            count = buffer.ReadByte();
            for (; count > 0; count--)
            {
                mapData.Areas.Add(new AreaItem(buffer.ReadShort(), buffer.ReadBoolean()));
            }
            count = buffer.ReadShort();
            for (; count > 0; count--)
            {
                mapData.Objects.Add(StateModel.fromBuffer(buffer));
            }
            
            return mapData;
        }
    }
}
