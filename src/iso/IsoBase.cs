/*
 * A node of the isometric depth-sorting tree that hands children and ordering to an IsoSorter.
 * With no sorter, child operations do nothing, Contains is false and NumChildren is 0. Changes set
 * SortingOrderInvalidated on the node and all its ancestors. Sort lets the sorter sort, then, if
 * the flag is set, UpdateOrder climbs to the root and has the root's sorter hand out order values
 * from a counter starting at 0. Ids come from a static counter, so instances are numbered 1, 2, 3
 * and so on in creation order.
 */
using System;
using System.Collections.Generic;
using Glib.nk.errors;
using Brirerix.utils;

namespace Brirerix.iso
{
    public class IsoBase
    {
        public int Id { get; }
        internal bool SortingOrderInvalidated;

        private static int _idCounter;

        public IsoBase()
        {
            Id = ++_idCounter;
        }
        internal IsoBase ParentInternal;
        internal IsoSorter SorterInternal;
    

        /// <summary>
        /// Replacing the sorter disposes the old one, which removes its children, before binding
        /// the new one to this node. Assigning the same sorter again does nothing.
        /// </summary>
        public IsoSorter Sorter
        {
            get
            {
                return SorterInternal;
            }
            set
            {
                if (SorterInternal == value)
                {
                    return;
                }
                SorterInternal?.Dispose();
                SorterInternal = value;
                SorterInternal?.Init(this);
            }
        }

        /// <summary>
        /// Always throws here; only subclasses that override it can be reparented.
        /// </summary>
        public virtual IsoBase Parent
        {
            get
            {
                return ParentInternal;
            }
            set
            {
                throw new UnsupportedOperationError();
            }
        }

        public int NumChildren
        {
            get
            {
                return SorterInternal != null ? SorterInternal.NumChildren : 0;
            }
        }

        public void Sort()
        {
            if( SorterInternal != null )
            {
                SorterInternal.Sort();
            }
            if (SortingOrderInvalidated)
            {
                UpdateOrder();
            }
        }

        internal void SortInternal()
        {
            if( SorterInternal != null )
            {
                SorterInternal.Sort();
            }
        }

        /// <summary>
        /// Ordering always runs from the root so order values are numbered across the whole tree;
        /// only the root's flag is cleared.
        /// </summary>
        internal void UpdateOrder()
        {
            if (Parent != null)
            {
                Parent.UpdateOrder();
            }
            else
            {
                IntObject i = getIntObject();

                if (SorterInternal != null)
                {
                    SorterInternal.UpdateOrder(i);
                }
                SortingOrderInvalidated = false;

                releaseIntObject(i);
            }
        }

        internal void InvalidateChildDepth(IsoObject child)
        {
            if( SorterInternal != null )
            {
                SorterInternal.InvalidateChildDepth(child);
            }
            InvalidateSortingOrder();
        }

        /// <summary>
        /// Ancestors are marked too, so the root's Sort sees the change.
        /// </summary>
        internal void InvalidateSortingOrder()
        {
            SortingOrderInvalidated = true;
            if( Parent != null )
            {
                Parent.InvalidateSortingOrder();
            }
        }

        public bool Contains( IsoBase value )
        {
            bool? result = SorterInternal?.Contains(value);
            return (result.HasValue) ? result.Value : false;
        }

        /// <summary>
        /// Without a sorter, the child is not added and nothing is invalidated.
        /// </summary>
        public void AddChild(IsoObject child)
        {
            if (SorterInternal != null)
            {
                SorterInternal.AddChild(child);
                InvalidateSortingOrder();
            }
        }

        public void RemoveChild(IsoObject child)
        {
            if (SorterInternal != null)
            {
                SorterInternal.RemoveChild(child);
                InvalidateSortingOrder();
            }
        }

        public void RemoveAllChildren(bool dispose = false)
        {
            if ( SorterInternal != null)
            {
                SorterInternal.RemoveAllChildren(dispose);
                InvalidateSortingOrder();
            }
        }

        /// <summary>
        /// Without a sorter, the passed list comes back unchanged, which is null when none was
        /// given.
        /// </summary>
        public List<IsoObject> GetChildren( List<IsoObject> result = null )
        {
            return SorterInternal != null ? SorterInternal.GetChildren( result ) : result;
        }

        public virtual void Destroy()
        {
            if( SorterInternal != null )
            {
                SorterInternal.Dispose();
                SorterInternal = null;
            }
            ParentInternal = null;
        }

        #region Helper stuff

        /// <summary>
        /// Pooled counters spare UpdateOrder an allocation per call. Release resets the value to 0,
        /// so each ordering pass starts counting from 0.
        /// </summary>
        private static readonly List<IntObject> IntObjectPool = new List<IntObject>();

        private static IntObject getIntObject()
        {
            if (IntObjectPool.Count != 0)
            {
                IntObject i = IntObjectPool[IntObjectPool.Count - 1];
                IntObjectPool.RemoveAt(IntObjectPool.Count - 1);
                return i;
            }
            return new IntObject(0);
        }

        private static void releaseIntObject(IntObject i)
        {
            i.value = 0;
            IntObjectPool.Add(i);
        }

        #endregion

    }
}
