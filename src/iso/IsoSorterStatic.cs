/*
 * Orders children by list position alone, with no geometric comparison: UpdateOrder passes the
 * shared order to each child in the order it was added.
 */
namespace Brirerix.iso {
	using System.Collections.Generic;
	using Brirerix.utils;

	public class IsoSorterStatic : IsoSorter {
		public readonly List<IsoObject> Objects = new List<IsoObject>();

		public IsoSorterStatic() {}

		override internal void UpdateOrder(IntObject order) {
			for (int i = 0, len = Objects.Count; i < len; i++) {
				IsoObject child = Objects[i];
				child.UpdateIsoSortingOrder(order);
				child.SortingOrderInvalidated = false;
			}
		}

		override public int NumChildren => Objects.Count;

		override public void AddChild(IsoObject child) {
			if (Contains(child)) return;

			// A child is taken from its previous parent before it joins this list.
			if (child.ParentInternal != null) child.ParentInternal.RemoveChild(child);
			child.ParentInternal = Target;
			Objects.Add(child);
			// Any change to membership marks the sorter as needing a new pass.
			IsInvalidatedInternal = true;
		}

		override public void RemoveChild(IsoObject child) {
			if (!Contains(child)) return;
			Objects.Remove(child);
			child.ParentInternal = null;
			IsInvalidatedInternal = true;
		}

		override public void RemoveAllChildren(bool dispose=false) {
			foreach (IsoObject child in Objects) child.ParentInternal = null;
			Objects.Clear();
			IsInvalidatedInternal = true;
		}
		
		override public List<IsoObject> GetChildren(List<IsoObject> result = null) {
			result = base.GetChildren(result);
			result.AddRange(Objects);
			return result;
		}
	}
}
