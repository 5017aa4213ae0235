/*
 * Keeps a binary min-heap in a list, ordered by a comparison function, so the item that compares
 * smallest sits at index 0. Its helpers follow the array-heap scheme where _siftdown moves an item
 * toward the root and _siftup moves a hole from a position down to a leaf, drops the item there
 * and then moves it back up. push, pop, pushPop and updateItem keep the heap rule after each call;
 * nlargest and nsmallest select items with the same comparer.
 */
using System;
using System.Collections.Generic;

namespace Glib.nk.utils
{
    public class BinaryHeap<T>
    {

        /// <summary>
        /// Returns negative when the first argument belongs nearer the root.
        /// </summary>
        private Func<T, T, int> _cmpFunc;

        private List<T> _nodes = new List<T>();

        public BinaryHeap(Func<T, T, int> cmpFunc)
        {
            if (cmpFunc != null)
            {
                _cmpFunc = cmpFunc;
            }
            else
            {
                _cmpFunc = defaultCmp;
            }
        }

        public BinaryHeap():this(null)
        {
        }

        public virtual List<T> nodes
        {
            get
            {
                return _nodes;
            }
        }

        public virtual T peek
        {
            get
            {
                return _nodes.Count > 0 ? _nodes[0] : default(T);
            }
        }

        public virtual int size
        {
            get
            {
                return _nodes.Count;
            }
        }

        /// <summary>
        /// Fallback comparison converts both items with Convert.ToSingle, so it works only for
        /// types convertible to a number; others throw.
        /// </summary>
        private int defaultCmp(T a, T b)
        {
            float ca= Convert.ToSingle(a);
            float cb= Convert.ToSingle(b);
            if(ca<cb)
                return -1;
            if(ca>cb)
            return 1;
            return 0;
        }

        /// <summary>
        /// Appends at the end and bubbles the item toward the root; returns the pushed item.
        /// </summary>
        public virtual T push(T item)
        {
            _nodes.Add(item);
            return _siftdown(_nodes, 0, _nodes.Count - 1);
        }

        public virtual T pop()
        {
            // An empty heap gives the default value.
            return _nodes.Count > 0 ? heapPop(_nodes) : default(T);
        }

        public virtual bool contains(T item)
        {
            return !(_nodes.IndexOf(item) == -1);
        }

        private object replace(T item)
        {
            T oldItem = _nodes[0];
            _nodes[0] = item;
            _siftup(_nodes, 0);
            return oldItem;
        }

        /// <summary>
        /// Acts like push followed by pop but in one sift, returning the smaller of item and the
        /// root.
        /// </summary>
        public virtual T pushPop(T item)
        {
            return heapPushPop(_nodes, item);
        }

        public virtual List<T> toHeap()
        {
            return heapify(_nodes);
        }

        /// <summary>
        /// For an item whose key changed in place: it is first moved toward the root if now
        /// smaller, then whatever sits at its old index is sifted down. Returns the default when
        /// the item is absent.
        /// </summary>
        public virtual T updateItem(T item)
        {
            int index = _nodes.IndexOf(item);
            if (index == -1)
            {
                return default(T);
            }
            _siftdown(_nodes, 0, index);
            return _siftup(_nodes, index);
        }

        public virtual void clear()
        {
            _nodes.Clear();
        }

        public virtual bool empty()
        {
            return _nodes.Count == 0;
        }

        public virtual BinaryHeap<T> clone()
        {
            // The copy shares the comparer and the items but has its own list.
            return new BinaryHeap<T>(_cmpFunc){_nodes = new List<T>(_nodes)};
        }

        public virtual List<T> toArray()
        {
            return new List<T>(_nodes);
        }

        /// <summary>
        /// Keeps the first n items as a min-heap, then passes each remaining item through
        /// heapPushPop, which discards the smallest, leaving the n largest; sorting ascending and
        /// reversing returns them largest first. Example: nodes 5, 1, 9, 3 with n 2 keep 5 and 9
        /// and return 9, 5.
        /// </summary>
        public virtual List<T> nlargest(int n)
        {
            if (_nodes.Count == 0)
                return new List<T>();
            List<T> result = _nodes.GetRange(0, n);
            if (result.Count == 0)
                return result;
            heapify(result);
            List<T> rest = _nodes.GetRange(n, _nodes.Count - n);
            int i = 0;
            int count = rest.Count;
            while (i < count)
            {
                T item = rest[i];
                heapPushPop(result, item);
                i++;
            }
            result.Sort(new FuncComparator<T>(_cmpFunc));
            result.Reverse();
            return result;
        }

        /// <summary>
        /// Two strategies: when n is at most a tenth of the size, a sorted window of the first n
        /// items is kept, each smaller remaining item is inserted and the largest dropped;
        /// otherwise the heap is reordered in place and n items are popped, which removes them from
        /// this heap. With 20 items, n 2 takes the first path and n 3 the second.
        /// </summary>
        public virtual List<T> nsmallest(int n)
        {
            if (_nodes.Count == 0)
                return new List<T>();
            if (n * 10 <= _nodes.Count)
            {
                List<T> result = _nodes.GetRange(0, n);
                result.Sort(new FuncComparator<T>(_cmpFunc));
                if (result.Count == 0)
                    return result;
                T largest = result[result.Count - 1];
                List<T> rest = _nodes.GetRange(n, _nodes.Count - n);
                {
                    int i = 0;
                    int count = rest.Count;
                    while (i < count)
                    {

                        T item = rest[i];
                        // Only items strictly smaller than the current largest enter, so ties keep
                        // the earlier items.
                        if (_cmpFunc(item, largest) < 0)
                        {
                            insort(result, item);
                            result.RemoveAt(result.Count - 1);
                            largest = result[result.Count - 1];
                        }

                        i++;
                    }
                }
                return result;
            }
            else
            {
                heapify(_nodes);
                List<T> resultList = new List<T>();
                {
                    int i = 0;
                    int j = Math.Min(n, _nodes.Count);
                    while (i < j)
                    {
                        resultList.Add(heapPop(_nodes));
                        i++;
                    }
                }
                return resultList;
            }
        }

        /// <summary>
        /// Binary insertion to the right of equal items, with NaN standing for an omitted bound.
        /// Example: inserting 3 into 1, 3, 5 tests index 1 (equal, go right) then index 2 (smaller)
        /// and inserts at 2, giving 1, 3, 3, 5.
        /// </summary>
        private void insort(List<T> a, T x, float lo, float hi)
        {
            if (float.IsNaN(lo))
                lo = 0;
            if (lo < 0)
                throw new Exception("lo must be non-negative");
            if (float.IsNaN(hi))
                hi = a.Count;
            while (lo < hi)
            {
                int mid=(int)Math.Floor((lo + hi) / 2);
                if (_cmpFunc(x, a[mid]) < 0)
                    hi = mid;
                else
                    lo = mid + 1;
            }
            a.Insert((int)lo, x);
        }

        private void insort(List<T> a, T x)
        {
            insort(a, x, float.NaN, float.NaN);
        }

        private void insort(List<T> a, T x, float lo)
        {
            insort(a, x, lo, float.NaN);
        }

        /// <summary>
        /// Removes the last item and, if items remain, puts it in the root and sifts it down,
        /// returning the old root; a single-item list just returns that item.
        /// </summary>
        private T heapPop(List<T> array)
        {
            T returnitem = default(T);
            T lastelt= default(T);
            if (array.Count!=0)
            {
                lastelt = array[array.Count-1];
                array.RemoveAt(array.Count-1);
            }
            if (array.Count!=0)
            {
                returnitem = array[0];
                array[0] = lastelt;
                _siftup(array, 0);
            } else {
                returnitem = lastelt;
            }
            return returnitem;
        }

        /// <summary>
        /// Returns item unchanged when the list is empty or item is no larger than the root;
        /// otherwise item replaces the root, which is returned.
        /// </summary>
        private T heapPushPop(List<T> array, T item)
        {
            if (array.Count!=0 && (this._cmpFunc(array[0], item) < 0))
            {
                T topItem = array[0];
                T tmp=item;
                item = topItem;
                array[0] = tmp;
                _siftup(array, 0);
            }
            return item;
        }

        /// <summary>
        /// Sifts every parent index from the last one back to 0, so each subtree is a heap before
        /// its parent is processed; for 7 items it visits 2, 1, 0. Returns the items placed by each
        /// sift, not the heap.
        /// </summary>
        private List<T> heapify(List<T> array)
        {
            List<int> indices = new List<int>();
            int i = 0;
            int half =(int)Math.Floor((float)array.Count / 2);
            while (i < half)
            {

                indices.Add(i);
                i++;
            }
            indices.Reverse();
            List<T> results = new List<T>();
            int j = 0;
            int count = indices.Count;
            while (j < count)
            {

                int index = indices[j];
                results.Add( _siftup(array, index));
                j++;
            }
            return results;
        }

        /// <summary>
        /// Walks from pos toward startPos, moving larger parents down one level; (pos - 1) &gt;&gt;
        /// 1 is the parent, so position 5 has parent 2. startPos bounds how far the item may rise.
        /// </summary>
        private T _siftdown(List<T> array, int startPos, int pos)
        {
            var newItem = array[pos];
            while (pos > startPos)
            {
                int parentPos = pos - 1 >> 1;
                T parent = array[parentPos];
                if (_cmpFunc(newItem, parent) < 0)
                {
                    array[pos] = parent;
                    pos = parentPos;
                }
                else
                {
                    break;
                }
            }
            array[pos] = newItem;
            return newItem;
        }

        /// <summary>
        /// Moves the smaller child up into the hole until the hole reaches a leaf, places the item
        /// there, then lets _siftdown raise it no higher than the starting position. On ties the
        /// right child is chosen.
        /// </summary>
        private T _siftup(List<T> array, int pos)
        {
            int endPos = array.Count;
            int startPos = pos;
            T newItem = array[pos];

            {
                int childPos = 2 * pos + 1;
                while (childPos < endPos)
                {

                    int rightPos = childPos + 1;
                    if (rightPos < endPos && _cmpFunc(array[childPos], array[rightPos]) >= 0)
                    {
                        childPos = rightPos;
                    }

                    array[pos] = array[childPos];
                    pos = childPos;
                    childPos = 2 * pos + 1;
                }
            }

            array[pos] = newItem;

            return _siftdown(array, startPos, pos);
        }

        /// <summary>
        /// Adapts the comparison function to IComparer so List.Sort can use it.
        /// </summary>
        private class FuncComparator<T1> : IComparer<T1>
        {

            private Func<T1, T1, int> _func;

            public FuncComparator(Func<T1, T1, int> func)
            {
                _func = func;
            }

            public int Compare(T1 x, T1 y)
            {
                return _func(x, y);
            }
        }
    }
}
