using System.Collections.Generic;
using Brirerix.ov.info;
using UnityEngine;

namespace Brirerix.objects
{
	public static class BrirerixObjectUtils
	{
		/// <summary>
		/// The bounds that hold every visual part; zero bounds at the origin when there are none.
		/// </summary>
		public static Bounds GetBounds(List<ViewObjectComponent> components)
		{
			var result = new Bounds(Vector3.zero, Vector3.zero);
			if (components == null) return result;
			bool first = true;
			foreach (var component in components)
			{
				if (component == null || component.ViewComponent == null) continue;
				Bounds bounds = component.ViewComponent.GetBounds();
				if (first) result = bounds;
				else result.Encapsulate(bounds);
				first = false;
			}
			return result;
		}

		/// <summary>
		/// A filter value of -1 accepts any object; type is the id of the object's main module.
		/// </summary>
		public static bool IsSuitableObject(BrirerixObjectModel obj, int id = -1, int group = -1, int uid = -1, int type = -1)
		{
			if (obj == null || obj.Info == null) return false;
			if (id != -1 && obj.Info.Id != id) return false;
			if (group != -1 && !obj.Info.HasGroupId(group)) return false;
			if (uid != -1 && obj.Uid != uid) return false;
			if (type != -1 && (obj.Info.ModuleId == null || obj.Info.ModuleId.id != type)) return false;
			return true;
		}

		/// <summary>
		/// Sorts objects by their distance from a cell, the nearest first.
		/// </summary>
		public class NearestObjectsComparer : IComparer<BrirerixObjectModel>
		{
			private readonly int _x;
			private readonly int _y;

			public NearestObjectsComparer(int x, int y)
			{
				_x = x;
				_y = y;
			}

			public int Compare(BrirerixObjectModel a, BrirerixObjectModel b)
			{
				return Distance(a).CompareTo(Distance(b));
			}

			private int Distance(BrirerixObjectModel obj)
			{
				int dx = obj.X - _x, dy = obj.Y - _y;
				return dx * dx + dy * dy;
			}
		}
	}
}
