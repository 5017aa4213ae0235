using System.Collections.Generic;
using Glib.utils;

namespace Glib.utils
{
	/// <summary>
	/// 一组key，用于控制锁定。
	/// 解决多个条件同时控制一个属性的问题。
	/// 例如删除和更新同时修改同样修改一个控件地visible。
	/// 需要在两个条件同时满足时，设置visibility==True.
	/// </summary>
	public class ConcurrentLock
	{
		public static object RESET_KEY = new object();

		private bool _invertState;
		private HashSet<object> _map = new HashSet<object>();

		/// <summary>
		/// Initializes a new instance of the <see cref="ConcurrentLock"/> class.
		/// </summary>
		public ConcurrentLock (bool invertState = false)
		{
			_invertState = invertState;
		}

		/// <summary>
		/// Gets a value indicating whether this instance is locked.
		/// </summary>
		/// <value><c>true</c> if this instance is locked; otherwise, <c>false</c>.</value>
		public bool isLocked {
			get {
				// With no keys the result is invertState; any key flips it, so by default the lock
				// is held while at least one key is present.
				return _map.Count == 0 ? _invertState : !_invertState;
			}
		}
		/// <summary>
		/// Gets the key count.
		/// </summary>
		/// <value>The key count.</value>
		public int keyCount {
			get {
				return _map.Count;
			}
		}
		
		/// <summary>
		/// Lock the specified key and returns whether it is the first key.
		/// </summary>
		/// <param name="key">Key.</param>
		public bool Lock(object key)
		{
				
			// Null and duplicate keys are ignored and return false; true only on the transition
			// from zero keys to one.
			if (key != null && _map.Add(key)) {
				return _map.Count == 1;
			}
			
			return false;
		}

		/// <summary>
		/// Unlock the specified key.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <returns>返回是否变更，也就是说，key不存在，返回False；删除成功，且删除后key的数量为0，则返回True</returns>
		public bool unlock(object key)
		{
				
			// RESET_KEY clears every key at once and reports whether anything was held.
			if (key == RESET_KEY)
			{
				var n = _map.Count;
				if(n != 0)
					reset();
				return n != 0;
			}
				
			if (key != null && _map.Remove(key)) {
				// True only when this removal frees the last key.
				return _map.Count == 0;
			}
			
			return false;
		}

		/// <summary>
		/// Reset this instance.
		/// </summary>
		public void reset()
		{
			_map.Clear();
		}
	}
}
