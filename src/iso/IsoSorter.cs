/*
 * Base sorting strategy bound to an IsoBase through Init. Each member is a no-op or a default that
 * subclasses override to hold children and assign order values.
 */
using System.Collections.Generic;
using Brirerix.utils;

namespace Brirerix.iso
{
    public class IsoSorter
    {
        protected IsoBase Target;
        protected bool IsInvalidatedInternal;

        public void Init( IsoBase target )
        {
            this.Target = target;
        }

        public virtual void Sort()
        {

        }

        internal virtual void UpdateOrder(IntObject order)
        {

        }

        public virtual bool IsInvalidated
        {
            get { return IsInvalidatedInternal; }
        }

        public virtual int NumChildren
        {
            get { return 0; }
        }

        internal virtual void InvalidateChildDepth(IsoObject child)
        {
            IsInvalidatedInternal = true;
        }

        /// <summary>
        /// A value counts as contained when its parent is the bound target; this is false before
        /// Init and after Dispose.
        /// </summary>
        public virtual bool Contains( IsoBase v)
        {
            return Target != null ? v.Parent == this.Target : false ;
        }

        public virtual void AddChild(IsoObject child)
        {
        }

        public virtual void RemoveChild(IsoObject child)
        {

        }

        public virtual void RemoveAllChildren(bool dispose = false)
        {

        }

        /// <summary>
        /// Returns an empty list, clearing and reusing the given one if passed, or a new list
        /// otherwise.
        /// </summary>
        public virtual List<IsoObject> GetChildren( List<IsoObject> result = null )
        {
            if (result == null)
            {
                result = new List<IsoObject>();
            }
            else
            {
                result.Clear();
            }
            return result;
        }

        /// <summary>
        /// Removes children with dispose set, then unbinds from the target. IsoBase calls this when
        /// the sorter is replaced or the node is destroyed.
        /// </summary>
        public void Dispose()
        {
            RemoveAllChildren(true);
            Target = null;
        }
    }
}
