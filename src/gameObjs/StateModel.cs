/*
 * Holds a game object's ids, view index, map cell and flip flag, plus optional module state stored
 * per integer key. fromBuffer reads the fixed fields in serialized order, then a counted list of
 * keyed blocks. readInfoBytes turns each block into a typed module model or keeps its raw bytes.
 * GetInfo later returns a block only when it matches the requested type.
 */
using Glib.utils;
using Brirerix.gameObjs.modules;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.farms;
using Brirerix.model.proxy.parallel;
using Brirerix.model.proxy.plant;
using Brirerix.model.proxy.respObj;
using System.Collections.Generic;

namespace Brirerix.gameObjs
{
    public class StateModel
    {
        public int Id { get; set; }
        public int Uid { get; set; }
        public int ViewIndex { get; set; }
        /// <summary>
        /// Created on the first SetInfo, so GetInfo on a fresh model finds nothing.
        /// </summary>
        private Dictionary<int, object> _info;

        public StateModel(int uid = -1)
        {
            Uid = uid;
        }

        public T GetInfo<T>(int id)
        {
            object info = _info?.Get(id);
            // A missing key or a value of another type gives default(T); e.g. an unparsed key
            // holds a ByteArray, so asking it for a FarmStateModel returns null.
            if (info is T)
            {
                return (T)info;
            }

            return default(T);
        }

        public void SetInfo(int id, object value)
        {
            if (_info == null)
            {
                _info = new Dictionary<int, object>();
            }
            // Setting a key that already exists overwrites its value.
            _info[id] = value;
        }

        public int PositionCellIndex { get; set; }
        public bool IsFlipped { get; set; }

        public void SetPosition(int x, int y)
        {
            // Packs the x and y coordinates into one cell index using the global map width.
            PositionCellIndex = Mat.coorsToIndex(x, y, Settings.GLOBAL_MAP_WIDTH);
        }

        public static StateModel fromBuffer(ByteArray buffer)
        {
            // A null or exhausted buffer yields null instead of a model.
            if (buffer == null || 0 == buffer.BytesAvailable)
            {
                return null;
            }

            // Read order must match the serialized layout: ushort id, int uid, byte view index,
            // int cell, bool flip.
            var model = new StateModel
            {
                Id = buffer.ReadUnsignedShort(),
                Uid = buffer.ReadInt(),
                ViewIndex = buffer.ReadByte(),
                PositionCellIndex = buffer.ReadInt(),
                IsFlipped = buffer.ReadBoolean()
            };
            // A single byte counts the blocks, so there are at most 255; each block is a byte key,
            // a short size and then that many bytes.
            var infosCounter = buffer.ReadUnsignedByte();
            while (infosCounter > 0)
            {
                infosCounter--;
                var key = buffer.ReadUnsignedByte();
                var size = buffer.ReadShort();
                // A zero-sized block is consumed without storing anything for its key.
                if (0 != size)
                {
                    // Each block is copied into its own buffer and rewound, so the parser starts
                    // at its first byte.
                    ByteArray infoSubModule = new ByteArray();
                    buffer.ReadBytes(infoSubModule, 0, size);
                    infoSubModule.Position = 0;
                    model.SetInfo(key, readInfoBytes(key, infoSubModule));
                }
            }

            return model;
        }

        private static object readInfoBytes(int key, ByteArray bytes)
        {
            switch (key)
            {
                case 13:
                    return AnimalStateModel.FromBuffer(bytes);
                case 12:
                    return FarmStateModel.FromBuffer(bytes);
                case 1:
                    return CraftStateModel.FromBuffer(bytes);
                case 4:
                    return ModificatorStateModel.FromBuffer(bytes);
                case 16:
                    return FieldStateModel.FromBuffer(bytes);
                case 17:
                    return PlantStateModel.FromBuffer(bytes);
                case 54:
                    return ParalCraftStateModel.FromBuffer(bytes);
                case 7:
                    return RespStateModel.FromBuffer(bytes);
                case 55:
                    // This key uses an instance parser instead of a static one.
                    return new SerialCraftStateModel().FromBuffer(bytes);
                default:
                    // Unrecognised keys keep their raw bytes, so callers can still read them.
                    return bytes;
            }
        }
    }
}
