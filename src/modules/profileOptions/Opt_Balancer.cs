/*
 * A profile option that maps a module id to a chosen skin id. Its wire format is a short count
 * followed by one pair of unsigned shorts (module id, skin id) for each entry. Any change goes
 * through the base _change, which saves to the server and dispatches the change signal.
 */
using Glib.utils;
using System.Collections.Generic;

namespace Brirerix.modules.profileOptions
{
    public class Opt_Balancer : Opt_Base
    {
        private Dictionary<int, Opt_BalancerSkinData> _skins = new Dictionary<int, Opt_BalancerSkinData>();

        public Opt_Balancer(int id) : base(id)
        {
        }

        public override void fromBuffer(ByteArray buffer)
        {
            // A null buffer, or one with fewer than 2 bytes, gives a count of 0. Entries already
            // held are not cleared.
            var count = buffer != null && buffer.BytesAvailable >= 2 ? buffer.ReadShort() : 0;
            for (; count > 0; count--)
            {
                // When fewer than 4 bytes remain, the entry is skipped, but the count still goes
                // down, so the loop always ends.
                if (buffer.BytesAvailable >= 4)
                {
                    var moduleId = buffer.ReadUnsignedShort();
                    var skinId = buffer.ReadUnsignedShort();
                    _skins[moduleId] = new Opt_BalancerSkinData(moduleId, skinId);
                }
            }
        }

        protected override ByteArray _getBuffer()
        {
            var buffer = new ByteArray();

            // Each entry is written as two shorts, 4 bytes in all, which matches the layout
            // fromBuffer reads.
            buffer.WriteShort(_skins.Count);
            foreach (var data in _skins.Values)
            {
                buffer.WriteShort(data.moduleId);
                buffer.WriteShort(data.skinId);
            }

            return buffer;
        }

        public virtual void setSkinId(int moduleId, int skinId)
        {
            var data = _skins.Get(moduleId);
            // When no entry exists yet, a new record is added; otherwise the existing record is
            // updated in place.
            if (data == null)
            {
                _skins[moduleId] = new Opt_BalancerSkinData(moduleId, skinId);
            }
            else
            {
                data.skinId = skinId;
            }

            // The option is saved and the change dispatched even when the skin id is the same as
            // before.
            _change();
        }

        public virtual int getSkinId(int moduleId)
        {
            var data = _skins.Get(moduleId);
            // -1 means no skin has been recorded for that module.
            return data != null ? data.skinId : -1;
        }
    }
}
