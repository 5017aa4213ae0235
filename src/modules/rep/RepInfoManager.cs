/*
 * Holds the static reputation configuration: groups, items and upgrade chains keyed by id, plus
 * the single house of award levels. The properties expose the live dictionaries, so changes made
 * through them show up in every later lookup. Callers such as RepUtils treat a null lookup result
 * as "not configured".
 */
using Brirerix.confs.info_mng;
using Brirerix.modules.rep.data;
using Glib.utils;
using System.Collections.Generic;

namespace Brirerix.modules.rep
{
    public class RepInfoManager : ModuleInfoManager, IRepInfoManager
    {
        private Dictionary<int, RepGroup> _groups = new Dictionary<int, RepGroup>();
        private Dictionary<int, RepItem> _items = new Dictionary<int, RepItem>();
        private RepHouse _house = new RepHouse();
        private Dictionary<int, RepUpgrade> _upgrades = new Dictionary<int, RepUpgrade>();

        public virtual Dictionary<int, RepUpgrade> upgrades {get { return _upgrades; }}

        public virtual RepHouse house {get { return _house; }}

        public virtual Dictionary<int, RepGroup> groups {get { return _groups; }}

        public virtual Dictionary<int, RepItem> items {get { return _items; }}

        public virtual RepUpgrade get_upgrade(int id)
        {
            // Looks up the upgrade chain by its id, the value stored in RepItem.upgrade.
            return _upgrades.Get(id);
        }

        public virtual RepItem get_item(int id)
        {
            return _items.Get(id);
        }
    }
}
