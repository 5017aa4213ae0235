/*
 * Sorts iso objects by building a graph of which objects are behind which, then gives them sorting
 * orders so that objects behind are placed first. Objects flagged as sort groups are kept in a
 * list, and other children whose origin (bounds x,y) falls inside a group's rectangle are handed
 * to that group to sort. New or moved children wait in an invalidated set until Sort compares each
 * of them with the already sorted objects and records Behind links. UpdateOrder then walks the
 * sorted set depth first, using a time stamp so each object is placed once per pass.
 */
namespace Brirerix.iso {
	using System.Collections.Generic;
	using global::Glib.math;
	using Brirerix.utils;

	/// <summary>
	/// Nested sorting by two sets of objects. Do not support the nesting depth more than two.
	/// </summary>
	public class IsoSorterDefault : IsoSorter {
		private const int Front = 1;
		private const int Back  = -1;
		private const int None  = 0;

		/// <summary>
		/// Offset added to a walker's position before it is tested against the diagonal of the
		/// footprint it stands on.
		/// </summary>
		private const float N = 23f;

		private readonly List<IsoObject> _sortGroups = new List<IsoObject>();

		private readonly HashSet<IsoObject> _sortedList      = new HashSet<IsoObject>();
		private readonly HashSet<IsoObject> _invalidatedList = new HashSet<IsoObject>();
		
		/// <summary>
		/// Every direct child, whether pending or sorted; used for counting, dependency clearing
		/// and teardown.
		/// </summary>
		private readonly HashSet<IsoObject> _childrenDict = new HashSet<IsoObject>();

		/// <summary>
		/// Incremented on each add to the pending set and reset by _sort; Sort skips work while it
		/// is zero.
		/// </summary>
		private int _invalidatedCount;
		private int _childrenCount;
		private int _timeStamp;

		public IsoSorterDefault()  {}

	/// <summary>
	/// Counts only direct children, so a sort group counts as one however many children it holds.
	/// </summary>
	override public int NumChildren { get { return _childrenCount; } }

	/// <summary>
	/// Also looks inside each sort group, one level deep.
	/// </summary>
	override public bool Contains (IsoBase value) {
			if (base.Contains(value)) return true;

			foreach (IsoObject obj in _sortGroups) if (obj.Contains(value)) return true;

			return false;
		}

	override public bool IsInvalidated {
			get {
				if (_hasInvalidatedObjects()) return true;
				foreach (IsoObject child in _sortGroups) if (child.Sorter.IsInvalidated) return true;
				
				return false;
			}
		}

	/// <summary>
	/// Called when a child moves. If this sorter belongs to a sort group and the child's origin has
	/// left the group's rectangle, the child is moved up to the group's parent. Otherwise the child
	/// goes to the sort group that now contains its origin, or back to Target; if its parent does
	/// not change, it is queued again here or inside its group.
	/// </summary>
	override internal void InvalidateChildDepth(IsoObject child) {
			if (Target == null) return;
			if (child.ParentInternal== null) return;

			int x = child._bounds.x;
			int y = child._bounds.y;

			if (child.ParentInternal == Target && Target is IsoObject && ((IsoObject)Target).IsSortGroupInternal) {
				IsoObject s = (IsoObject)Target;
				bool contains = x >= s._bounds.x && y >= s._bounds.y && x < s._bounds.x + s._bounds.width && y < s._bounds.y + s._bounds.height;
					
				if (!contains && Target.ParentInternal != null) {
					RemoveChild(child);
					Target.ParentInternal.AddChild(child);
					return;
				}
			}

			IsoBase parent = child.ParentInternal;
			IsoBase newParent = Target;
	
			if (!child.IsSortGroupInternal) {
				foreach (IsoObject sort in _sortGroups) {
					if (x >= sort._bounds.x && y >= sort._bounds.y && x < sort._bounds.x + sort._bounds.width && y < sort._bounds.y + sort._bounds.height) {
						newParent = sort;
						break;
					}
				}
			}

			if (newParent != parent) {
				child.RemoveFromParent();
				newParent.AddChild(child);
			} else if (newParent == Target) {
				_invalidateChild(child);
			} else {
				newParent.InvalidateChildDepth(child);
			}
		}

		override public void AddChild(IsoObject child) {
			if (child == null) throw new System.ArgumentException("addChild(null)");
			// Already a direct child, so nothing changes.
			if (child.ParentInternal == Target) return;

			int x = child._bounds.x;
			int y = child._bounds.y;
		
			// Sort groups are always direct children and are never placed inside another group.
			if (child.IsSortGroupInternal) {
				child.RemoveFromParent();
				_sortGroups.Add(child);
				_addChild(child);
				return;
			}

			foreach (IsoObject sort in _sortGroups) {
				if (x >= sort._bounds.x && y >= sort._bounds.y && x < sort._bounds.x + sort._bounds.width && y < sort._bounds.y + sort._bounds.height) {
					sort.AddChild(child);
					return;
				}
			}

			child.RemoveFromParent();
			_addChild(child);
		}

		/// <summary>
		/// Direct children are removed here; a child of a sort group is removed through that group,
		/// and a child of neither is left as it is.
		/// </summary>
		override public void RemoveChild(IsoObject child) {
			if (child == null) throw new System.ArgumentException("removeChild(null)");
			if (child.ParentInternal == null) return;
		
			if (child.ParentInternal == Target) {
				if (child.IsSortGroupInternal) _sortGroups.Remove(child);
				child.ParentInternal = null;
				_removeChild(child);
				return;
			}

			foreach (IsoObject sort in _sortGroups) {
				if (child.ParentInternal == sort) {
					sort.RemoveChild(child);
					return;
				}
			}
		}

		override public void RemoveAllChildren(bool dispose = false) {
			// Groups give up their own children before the group list and the direct children are
			// cleared.
			foreach (IsoObject sort in _sortGroups) sort.RemoveAllChildren(dispose);
			_sortGroups.Clear();
			_removeAllChildren(dispose);
		}

		override public void Sort() {
			// Groups are sorted first, then this level only if something is pending.
			foreach (IsoObject sort in _sortGroups) sort.SortInternal();
			if (_hasInvalidatedObjects()) _sort();
		}

		/// <summary>
		/// The new stamp marks every child as not yet placed in this pass.
		/// </summary>
		override internal void UpdateOrder(IntObject order) {
			_timeStamp++;
			foreach (IsoObject child in _sortedList) {
				if (child.PlaceStamp != _timeStamp) _place(child, order);
			}
		}

		/// <summary>
		/// Places everything in Behind before the child itself, so the shared order object reaches
		/// objects behind earlier than those in front of them.
		/// </summary>
		private void _place(IsoObject child, IntObject order) {
			if (child == null) throw new System.ArgumentException();

			child.PlaceStamp  = _timeStamp;
			if (child.Behind != null) foreach (IsoObject behindChild in child.Behind) if (behindChild.PlaceStamp != _timeStamp) _place(behindChild, order);

			child.UpdateIsoSortingOrder(order);
			child.SortingOrderInvalidated = false;
		}

		/// <summary>
		/// Drops every link pointing at the child and all links it holds, so it can be compared
		/// again from scratch.
		/// </summary>
		private void _clearChildDependencies(IsoObject child) {
			foreach (IsoObject obj in _childrenDict) if (obj != child) { HashSet<IsoObject> a = obj.Behind; if (a == null) continue; a.Remove(child); }
			child.Behind = null;
		}

		private void _sort() {
			_invalidatedCount = 0;
			foreach (IsoObject child in _invalidatedList) _sortInsert(child);
			_invalidatedList.Clear();
		}

		/// <summary>
		/// The object is compared with every sorted object, including ones inserted earlier in the
		/// same pass; None adds no link.
		/// </summary>
		private void _sortInsert(IsoObject a) {
			if (a == null) throw new System.ArgumentException();

			foreach (IsoObject b in _sortedList) {
				int result = isoCompare(a, b);
				if (result == Front) {
					a.AddBehindObject(b);
				} else if (result == Back) {
					b.AddBehindObject(a);
				}
			}
			_sortedList.Add(a);
		}

		private bool _hasInvalidatedObjects() {
			return _invalidatedCount != 0;
		}

		private void _invalidateChild(IsoObject child) {
			if (_sortedList.Remove(child)) {
				_clearChildDependencies(child);
				_invalidatedList.Add(child);
				_invalidatedCount++;
			}
		}

		private void _addChild(IsoObject child) {
			if (child == null) throw new System.ArgumentException();

			child.ParentInternal             = Target;
			_childrenDict.Add(child);
			_invalidatedList.Add(child);
			_invalidatedCount++;
			_childrenCount++;
		}

		/// <summary>
		/// A pending child has no links yet, so only a sorted child needs its dependencies cleared.
		/// </summary>
		private void _removeChild(IsoObject child) {
			if (child == null) throw new System.ArgumentException();

			if (_invalidatedList.Remove(child)) {
				_invalidatedCount--;
			} else {
				_clearChildDependencies(child);
				_sortedList.Remove(child);
			}
			_childrenDict.Remove(child);
			_childrenCount--;
		}
		
		private void _removeAllChildren(bool dispose) {
			if (_childrenCount == 0) return;
			_sortedList.Clear();
			_invalidatedList.Clear();
			foreach (IsoObject child in _childrenDict) {
				child.Behind           = null;
				child.ParentInternal = null;
				if (dispose) child.Destroy();
			}
			_childrenDict.Clear();
			_childrenCount = 0;
		}

		override public List<IsoObject> GetChildren(List<IsoObject> result = null) {
			result = base.GetChildren(result);
			result.AddRange(_childrenDict);
			return result;
		}

		/// <summary>
		/// Order of tests: higher LayerZ is in front; a walker whose origin lies on a non-walker's
		/// footprint is decided by priority and then by its side of the footprint's diagonal;
		/// overlapping bounds by priority, then larger y, larger x, larger Id; otherwise by
		/// _isBehind2.
		/// </summary>
		static private int isoCompare(IsoObject a, IsoObject b) {
			if (a.LayerZInternal != b.LayerZInternal) return a.LayerZInternal > b.LayerZInternal ? Front : Back;

			if (a.SortType != b.SortType) {
				IsoObject front = a.SortType == IsoSortTypes.WALKER ? a : b;
				IsoObject back  = front == a ? b : a;

				if (front._bounds.x >= back._bounds.x && front._bounds.y >= back._bounds.y && front._bounds.x < back._bounds.x + back._bounds.width && front._bounds.y < back._bounds.y + back._bounds.height) {
					if (a.SortPriorityInternal != b.SortPriorityInternal) return a.SortPriorityInternal > b.SortPriorityInternal ? Front : Back;

					// Example: back at 0,0 size 100x100, walker at 10,10 gives 100*(10+23-100) -
					// 33*(-100) = -3400, below zero, so the walker is behind; at 80,80 the product
					// is 10600 and it is in front.
					bool result = _pseudoScalarVectorProduct(back._bounds.width, -back._bounds.height, front._bounds.x + N - back._bounds.x, front._bounds.y + N - (back._bounds.y + back._bounds.height)) < 0;
					if (result) return a == front ? Back : Front;
					return a == front ? Front : Back;
				}
			}

			if (a._bounds.Intersects(b._bounds)) {
				if (a.SortPriorityInternal != b.SortPriorityInternal) return a.SortPriorityInternal > b.SortPriorityInternal ? Front : Back;
				if (!Mat.isEqual(a._bounds.y, b._bounds.y)) return a._bounds.y > b._bounds.y ? Front : Back;
				if (!Mat.isEqual(a._bounds.x, b._bounds.x)) return a._bounds.x > b._bounds.x ? Front : Back;
				return a.Id > b.Id ? Front : Back;
			}

			{
				var r1 = _isBehind2(a, b);
				var r2 = _isBehind2(b, a);
				// Exactly one of them starting before the other's far edges on both axes is
				// behind; if both or neither do, no link is made.
				if (r1 != r2) return r1 ? Back : Front;

				return None;
			}
		}

		static private bool _isBehind2(IsoObject a, IsoObject b) {
			return (a._bounds.x < b._bounds.x + b._bounds.width) && (a._bounds.y < b._bounds.y + b._bounds.height);
		}

		static private float _pseudoScalarVectorProduct(float x1, float y1, float x2, float y2) {
			return x1 * y2 - x2 * y1;
		}
		
		/// <summary>
		/// Clips the first rectangle to the second; edges that only touch count, so 0,0,10,10 and
		/// 10,0,5,5 give true.
		/// </summary>
		static public bool rectsIntersects(float x1, float y1, float w1, float h1, float x2, float y2, float w2, float h2) {
			float r1 = x1 + w1, b1 = y1 + h1, r2 = x2 + w2, b2 = y2 + h2;
			if (x1 < x2) x1 = x2;
			if (y1 < y2) y1 = y2;
			if (r1 > r2) r1 = r2;
			if (b1 > b2) b1 = b2;
			return (x1 <= r1 && y1 <= b1);
		}
	}
}
