/*
 * Deep-copies a list into a new List by calling Clone on each element, so every element must be a
 * non-null ICloneable.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Glib.utils
{
  internal static class CollectionUtils
  {
    public static IList<T> Clone<T>(this IList<T> listToClone) where T : ICloneable
    {
      return listToClone.Select(item => (T)item.Clone()).ToList();
    }

    static T nn<T>(T item) where T : ICloneable
    {
      return (T)item.Clone();
    }
  }
}
