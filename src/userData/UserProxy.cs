/*
 * Keeps the account identifiers for the current user and one link per platform, keyed by an
 * integer platform type. SetLink creates or updates a link and reports whether anything changed.
 * The getters treat a missing link as Undefined or false.
 */
using System.Collections.Generic;
using Brirerix.model.account;
using Glib.utils;

namespace Brirerix.userData {
    public class UserProxy
    {
		public int Gid = -1;

		public bool IsNewKey;

		public Pid Pid;

		public string AdvId;

        private Dictionary<int, PlatformLink> _links = new Dictionary<int, PlatformLink>();

		public PlatformLink GetLink(int platformType)
        {
            return _links.Get(platformType);
        }

        public PlatformLink.States GetLinkState(int platformType)
        {
            PlatformLink link = GetLink(platformType);
            return link != null ? link.State : PlatformLink.States.Undefined;
        }

        public bool GetLinkStateBoolean(int platformType)
        {
            PlatformLink link = GetLink(platformType);
            return link != null && link.StateBool;
        }
        
        public bool SetLink(int platformType, Pid pid, PlatformLink.States state)
        {
            bool result = false;
            PlatformLink link = GetLink(platformType);
            if (link != null)
            {
                // For an existing link, the result is true only if the pid differs by Pid.IsEqual
                // or the state changed; the link is updated in place either way.
                result = !Pid.IsEqual(pid, link.Pid) || state != link.State;
                link.Pid = pid;
                link.State = state;
            }
            else
            {
                _links[platformType] = new PlatformLink
                {
                    PlatformType = platformType,
                    Pid = pid, State = state
                };
                // A newly created link always counts as a change.
                result = true;
            }
            return result;
        }
    }
}
