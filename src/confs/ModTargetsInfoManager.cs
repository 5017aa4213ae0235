/*
 * Maps object ids to mod target ids and returns -1 for ids with no entry. Both members are
 * virtual, so a subclass can supply another map or another lookup.
 */
using System.Collections.Generic;
using Glib.utils;
using Brirerix.gui;

namespace Brirerix.confs
{
    public class ModTargetsInfoManager
    {
        private Dictionary<int, int> _modTargets    = new Dictionary<int, int>();

        public ModTargetsInfoManager()
        {
        }

        public virtual Dictionary<int, int> modTargets
        {
            get { return _modTargets; }
        }

		public virtual int getModTarget(int objectId)
		{
			if (modTargets.ContainsKey(objectId)) {
				return modTargets.Get<int, int> (objectId);
			} else {
				return -1;
			}
		}

    }
}
