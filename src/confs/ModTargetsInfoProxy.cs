/*
 * Maps object ids to mod targets, returning -1 for ids with no entry.
 */
using System.Collections.Generic;
using Glib.utils;

namespace Brirerix.confs
{
    public class ModTargetsInfoProxy
    {
        private readonly Dictionary<int, int> _modTargets = new Dictionary<int, int>();

        public virtual Dictionary<int, int> modTargets
        {
            get
            { 
			return _modTargets; 		
			}
         }

        public virtual int getModTarget(int objectId)
        {
            // Reads through the virtual property, so a subclass that overrides modTargets changes
            // this lookup too.
            if (this.modTargets.ContainsKey(objectId))
                return this.modTargets.Get(objectId);
            else
                return -1;
        }
	}
}
