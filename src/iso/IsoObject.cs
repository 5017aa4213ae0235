/*
 * An isometric object with integer grid bounds, sort type, priority and layer, placed under an
 * IsoBase parent. Every real change to these values calls Invalidate, which asks the parent to
 * invalidate this child's depth and marks the parent chain for re-ordering. Setting a value that
 * is already held does nothing. As an IsoBase itself, an object can carry its own sorter and
 * children. During ordering, UpdateIsoSortingOrder passes the shared counter to its own sorter and
 * then to its IsoTarget.
 */
using System;
using System.Collections.Generic;
using Glib.utils;
using Brirerix.utils;
using UnityEngine;

namespace Brirerix.iso
{
    public class IsoObject : IsoBase
    {
        internal bool IsSortGroupInternal;
        internal int SortTypeInternal;
        internal int SortPriorityInternal;
        internal int LayerZInternal;

        /// <summary>
        /// x and y hold the grid position and width and height the size; X, Y, SizeX, SizeY,
        /// Position, Size and Bounds read and write them.
        /// </summary>
        internal IntRectangle _bounds = IntRectangle.empty;
        internal int PlaceStamp;
        /// <summary>
        /// Created on the first AddBehindObject call. Because it is a set, adding the same object
        /// twice keeps one entry.
        /// </summary>
        internal HashSet<IsoObject> Behind;

        private IIsoTarget _isoTarget;

        public IsoObject()
        {
        }

        public IIsoTarget IsoTarget
        {
            get
            {
                return _isoTarget;
            }

            // Changing the target marks only the parent's sorting order, not this child's depth.
            set
            {
                if( _isoTarget == value )
                {
                    return;
                }
                _isoTarget = value;
                if( ParentInternal != null )
                {
                    ParentInternal.InvalidateSortingOrder();
                }
            }
        }

        internal void AddBehindObject(IsoObject n)
        {
            if (Behind == null)
            {
                Behind = new HashSet<IsoObject>();
            }
            Behind.Add(n);
        }

        public override IsoBase Parent
        {
            get
            {
                return base.Parent;
            }
            // The setter never writes ParentInternal itself. It calls RemoveChild on the old
            // parent and AddChild on the new one, so the link follows whatever those calls do. A
            // parent without a sorter ignores AddChild.
            set
            {
                if( value != null )
                {
                    if (ParentInternal == value)
                    {
                        return;
                    }
                    if (ParentInternal != null)
                    {
                        ParentInternal.RemoveChild(this);
                    }
                    value.AddChild(this);
                }
                else
                if( ParentInternal != null )
                {
                    ParentInternal.RemoveChild( this );
                }
            }
        }

        public bool IsSortGroup
        {
            get { return IsSortGroupInternal; }
            // Throws once the object has a parent, so set this before adding the object to a
            // container.
            set
            {
                if( Parent != null )
                {
                    throw new Exception("IsSortGroup property must be set before adding to iso container");
                }
                IsSortGroupInternal = value;
            }
        }

        /// <summary>
        /// Children are ordered before the target, so the counter runs through this object's
        /// subtree first.
        /// </summary>
        public void UpdateIsoSortingOrder(IntObject order)
        {
            if ( SorterInternal != null )
            {
                SorterInternal.UpdateOrder(order);
            }
            if (IsoTarget != null)
            {
                IsoTarget.UpdateIsoSortingOrder(order);
            }
        }

        public void RemoveFromParent()
        {
            IsoBase p = Parent;
            if (p == null)
            {
                return;
            }
            p.RemoveChild(this);
        }

        #region properties

        public int SortType
        {
            get { return SortTypeInternal; }
            set
            {
                if ( SortTypeInternal == value )
                {
                    return;
                }

                // An invalid value throws ArgumentException and leaves the old type in place.
                if ( !IsoSortTypes.isTypeValid(value) )
                {
                    throw new ArgumentException("set invalid sort type " + value);
                }
                SortTypeInternal = value;
                Invalidate();
            }
        }

        public int SortPriority
        {
            get { return SortPriorityInternal; }
            set
            {
                if ( SortPriorityInternal == value )
                {
                    return;
                }
                SortPriorityInternal = value;
                Invalidate();
            }
        }

        public int LayerZ
        {
            get { return LayerZInternal; }
            set
            {
                if ( LayerZInternal == value )
                {
                    return;
                }
                LayerZInternal = value;
                Invalidate();
            }
        }

        public int X
        {
            get { return _bounds.x; }
            set
            {
                if ( _bounds.x == value )
                {
                    return;
                }
                _bounds.x = value;
                Invalidate();
            }
        }

        public int Y
        {
            get { return _bounds.y; }
            set
            {
                if ( _bounds.y == value )
                {
                    return;
                }
                _bounds.y = value;
                Invalidate();
            }
        }

        public int SizeX
        {
            get { return _bounds.width; }
            set
            {
                if ( _bounds.width == value )
                {
                    return;
                }
                _bounds.width = value;
                Invalidate();
            }
        }

        public int SizeY
        {
            get { return _bounds.height; }
            set
            {
                if ( _bounds.height == value )
                {
                    return;
                }
                _bounds.height = value;
                Invalidate();
            }
        }

        public IntPoint Position
        {
            get { return _bounds.Position;}
            set
            {
                if( _bounds.Position.Equals(value) )
                {
                    return;
                }
                _bounds.Position = value;
                Invalidate();
            }
        }

        public IntPoint Size
        {
            get { return _bounds.Size; }
            set
            {
                if (_bounds.Size.Equals(value))
                {
                    return;
                }
                _bounds.Size = value;
                Invalidate();
            }
        }

        public IntRectangle Bounds
        {
            get { return _bounds; }
            set
            {
                if( _bounds.Equals(value) )
                {
                    return;
                }
                _bounds = value;
                Invalidate();
            }
        }

        public void SetBounds(IntRectangle bounds)
        {
            Bounds = bounds;
        }

        public void SetBounds( int x, int y, int sizeX, int sizeY )
        {
            Bounds = new IntRectangle(x, y, sizeX, sizeY);
        }

        /// <summary>
        /// Does nothing while the object has no parent.
        /// </summary>
        public void Invalidate()
        {
            Parent?.InvalidateChildDepth(this);
        }

        #endregion

        /// <summary>
        /// Leaving the parent first lets the parent's sorter drop this object before this object's
        /// own sorter and parent link are cleared.
        /// </summary>
        public override void Destroy()
        {
            RemoveFromParent();
            base.Destroy();
        }
    }
}
