/*
 * Chooses which registered targets may be active at once: Validate sorts by priority, keeps each
 * target unless it conflicts with a higher-ranked kept one, then signals ON_CONFLICT_OCCUPED for
 * previously resolved targets that lost and ON_CONFLIT_RESOLVED for newly kept ones.
 */
using System;
using System.Collections.Generic;
using Brirerix.Glib.utils;
using org.osflash.signals;

namespace Glib.utils.conflicts
{
	public class ConflictSpaceController<T> where T : IConflictTarget
	{
		public Signal<T> ON_CONFLIT_RESOLVED = new Signal<T>();
		public Signal<T> ON_CONFLICT_OCCUPED = new Signal<T>();
		
		private List<T> _uncategoried = new List<T>();
		private List<T> _resolved = new List<T>();
		
		public ConflictSpaceController()
		{
		}
		
		public List<T> Uncategoried
		{
			get	{ return _uncategoried; }
		}
		
		public List<T> Resolved
		{
			get	{ return _resolved; }
		}
		
		public void Register (T data)
		{
			// Targets without groups are never registered; registering an equal target again
			// replaces it in place.
			if (data.Groups != null && data.Groups.Count > 0)
			{
				var i = _uncategoried.IndexOf(data);
				if (i < 0)
				{
					_uncategoried.Add(data);
				}
				else
				{
					_uncategoried.RemoveAt(i);
					_uncategoried.Insert(i, data);
				}
			}
		}
		
		public void Unregister (T data)
		{
			var i = _uncategoried.IndexOf(data);
			if (i >= 0)
				_uncategoried.RemoveAt(i);
			
			i = _resolved.IndexOf(data);
			if (i >= 0)
				_resolved.RemoveAt(i);
		}
		
		public void Validate()
		{
			var conflicts = new List<T>();
			
			// Snapshot of the previous winners, since conflict and resolve change _resolved during
			// the loops below.
			var cache = new List<T>(_resolved);
			
			_uncategoried.Sort(sortByPriority);
			
			foreach (var item in _uncategoried)
			{
				if (!hasBadConflict(conflicts, item))
					conflicts.Add(item);
			}
			
			for (int i = cache.Count - 1; i >= 0; i--)
			{
				var item = cache[i];
				if (conflicts.IndexOf(item) < 0)
					conflict(item);
			}
			
			foreach (var item in conflicts)
			{
				if (cache.IndexOf(item) < 0)
					resolve(item);
			}
		}
		
		private void resolve (T data)
		{
			_resolved.Add(data);
			
			ON_CONFLIT_RESOLVED.dispatch(data);
		}
		
		private void conflict (T data)
		{
			var i = _resolved.IndexOf(data);
			_resolved.RemoveAt(i);
			
			ON_CONFLICT_OCCUPED.dispatch(data);
		}

		private bool hasBadConflict (List<T> targets, T data)
		{
			foreach (var item in targets)
			{
				// Example: A with Priority 5 is kept first; B with Priority 3 shares a group,
				// Compare(B, A) is 1, so B is dropped.
				if (data.HasConflict(item.Groups) && Compare(data ,item) == 1)
					return true;
			}
			
			return false;
		}
		
		private int sortByPriority (T data1, T data2)
		{
			// Ties return 0 here because Compare itself never returns 0.
			if (data1.Priority == data2.Priority && data1.SubPriority == data2.SubPriority)
				return 0;

			return Compare (data1, data2);
		}
		
		public int Compare (T data1, T data2)
		{
			if (data1.Priority > data2.Priority)
				return -1;

			if (data1.Priority < data2.Priority) 
				return 1; 

			if (data1.SubPriority > data2.SubPriority)
				return -1; 

			// Equal Priority with a SubPriority not higher than the other's ranks data1 after
			// data2.
			return 1;
		}
		
		public bool IsInConflict (T data)
		{
			// True for registered targets that lost the last Validate or have not been validated
			// yet.
			return _uncategoried.Contains(data) && !_resolved.Contains(data);
		}
	}
}
