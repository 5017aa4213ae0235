using System.Collections.Generic;

namespace Glib.nk.utils
{
    /// <summary>
    /// Sparse 2D map from integer cells to values; get gives default for an empty cell.
    /// </summary>
    public class DGrid<T>
    {
        public readonly Dictionary<long, T> elements = new Dictionary<long, T>();

        private static long key(int x, int y) => ((long)x << 32) | (uint)y;

        public T get(int x, int y) => elements.TryGetValue(key(x, y), out var v) ? v : default(T);

        public void set(int x, int y, T value) => elements[key(x, y)] = value;

        public void clear() => elements.Clear();
    }
}
