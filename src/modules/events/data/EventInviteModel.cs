/*
 * Config for one invite: its id, its award list and an app-user flag.
 */
using System.Collections.Generic;
using Brirerix.items;

namespace Brirerix.modules.events.data
{
	public class EventInviteModel
	{
        public int id;

        public List<ItemPoint> awards;

        public bool is_app_user;

        /// <summary>
        /// Null when awards is null or empty.
        /// </summary>
        public virtual ItemPoint firstAward
        {
            get { return awards != null && awards.Count > 0 ? awards[0] : null; }
        }
    }
}
