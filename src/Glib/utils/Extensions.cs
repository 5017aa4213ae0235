using System;
using System.Collections.Generic;
using UnityEngine;

namespace Glib.utils
{
	public static class Extensions
	{
		static readonly System.Random _random = new System.Random();

		/// <summary>The value of the key, or the type's default when the key is absent.</summary>
		public static TValue Get<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
		{
			return dictionary.TryGetValue(key, out var value) ? value : default(TValue);
		}

		/// <summary>Removes the last item and returns it.</summary>
		public static T RemoveLast<T>(this List<T> list)
		{
			var item = list[list.Count - 1];
			list.RemoveAt(list.Count - 1);
			return item;
		}

		/// <summary>Removes the item at index and returns it; the last item takes its place, so the order is not kept.</summary>
		public static T FastRemove<T>(this List<T> list, int index)
		{
			var item = list[index];
			int last = list.Count - 1;
			list[index] = list[last];
			list.RemoveAt(last);
			return item;
		}

		/// <summary>Puts the items in random order, in place (Fisher-Yates).</summary>
		public static void Shuffle<T>(this IList<T> list)
		{
			for (int i = list.Count - 1; i > 0; i--)
			{
				int j = _random.Next(i + 1);
				(list[i], list[j]) = (list[j], list[i]);
			}
		}
	
		public static DateTime TimestampToDateTime(this int timestamp) => TimeUtil.TimestampToDateTime(timestamp);

		/// <summary>The 32 bits of the float as an int, as a float is sent over the socket.</summary>
		public static int FloatToIntBits(this float value) => BitConverter.SingleToInt32Bits(value);

		/// <summary>True when the object was destroyed (a destroyed object equals null).</summary>
		public static bool IsDestroyed(this GameObject gameObject)
		{
			return gameObject == null;
		}
	}
}
