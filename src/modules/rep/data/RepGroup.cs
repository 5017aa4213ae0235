/*
 * Defines a reputation group: id, icon and member item ids, with a key built from its id.
 */
using System.Collections.Generic;

namespace Brirerix.modules.rep.data {
    public class RepGroup {
        public int id;
        public string icon;
        public virtual string head_link{
            get { return "UI.rep.group." + id; }
        }

        public List<int> items = new List<int>();
    }
}
