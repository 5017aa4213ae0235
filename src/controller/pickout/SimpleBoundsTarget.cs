/*
 * Bounds target whose values the caller sets. The centre and size come straight from Bounds,
 * Position is stored separately and not used by them, and the target always counts as visible.
 */
using UnityEngine;

namespace Brirerix.controller.pickout
{
    public class SimpleBoundsTarget : IBoundsTarget
    {
        public SimpleBoundsTarget()
        {
        } 

        public Vector3 Position
        {
            get;
            set;
        }

        public Bounds Bounds
        {
            get;
            set;
        }

        public bool TargetIsVisible
        {
            get { return true; }
        }

        public Vector3 GetValidSize()
        {
            return Bounds.size;
        }

        public Vector3 GetValidCenter()
        {
            return Bounds.center;
        }
    }
}
