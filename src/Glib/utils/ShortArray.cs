using System;

namespace Glib.utils
{

    //@see https://github.com/libgdx/libgdx/blob/master/gdx//utils/ShortArray.java
    public class ShortArray
    {
        /// <summary>
        /// Items can be longer than Count. Slots from Count onward hold stale values or zeros and
        /// are not part of the array. Count is writable, so callers must keep it within
        /// Items.Length.
        /// </summary>
        public short[] Items;
        public int Count;

        /// <summary>
        /// When false, removals fill the gap with the last item and inserts move the displaced item
        /// to the end. Positions are not preserved, but no tail is shifted. Equality and hashing
        /// compare content only for ordered arrays.
        /// </summary>
        public Boolean Ordered;

        public ShortArray() : this(true, 16)
        {
        }
        public ShortArray(int capacity) : this(true, capacity)
        {
        }
        public ShortArray(Boolean ordered, int capacity)
        {
            this.Ordered = ordered;
            Items = new short[capacity];
        }

        public ShortArray(ShortArray array)
        {
            Ordered = array.Ordered;
            Count = array.Count;
            // The copy gets capacity equal to Count, so copying an empty array gives capacity 0.
            // The next Add grows it to 8.
            this.Items = new short[this.Count];
            Array.Copy(array.Items, 0, Items, 0, this.Count);
        }

        public ShortArray(short[] array) : this(true, array, 0, array.Length)
        {
        }

        public ShortArray(Boolean ordered, short[] array, int startIndex, int count) : this(ordered, count)
        {
            this.Count = count;
            // Values are copied, so later changes to the source array do not show here.
            Array.Copy(array, startIndex, Items, 0, count);
        }

        public void Add(short value)
        {
            var items = this.Items;
            if (Count == items.Length)
            {
                // Growth is by 1.75 with a floor of 8. For example, 16 full slots become 28, and
                // capacity 0 becomes 8 instead of staying 0.
                items = this.Resize(Math.Max(8, (int)(Count * 1.75F)));
            }
            items[Count++] = value;
        }

        public void AddAll(ShortArray array)
        {
            AddAll(array, 0, array.Count);
        }

        public void AddAll(ShortArray array, int offset, int length)
        {
            // Only the upper end is checked here. A negative offset is left to Array.Copy.
            if (offset + length > array.Count)
            {
                throw new ArgumentException("offset + length must be <= size: " + offset + " + " + length + " <= " + array.Count);
            }
            this.AddAll(array.Items, offset, length);
        }

        public void AddAll(params short[] array)
        {
            AddAll(array, 0, array.Length);
        }
        public void AddAll(short[] array, int offset, int length)
        {
            var items = this.Items;
            var sizeNeeded = Count + length;
            if (sizeNeeded > items.Length)
            {
                // Growth is to 1.75 times the needed size, so needing 10 gives 17.
                items = Resize(Math.Max(8, (int)(sizeNeeded * 1.75F)));
            }
            Array.Copy(array, offset, items, Count, length);
            Count += length;
        }

        public short this[int index]
        {
            get
            {
                // Only the upper bound is checked. A negative index is caught by the runtime
                // bounds check on Items.
                if (index >= Count)
                {
                    throw new IndexOutOfRangeException("index can't be >= size: " + index + " >= " + Count);
                }
                return Items[index];
            }
            set
            {
                if (index >= Count)
                {
                    throw new IndexOutOfRangeException("index can't be >= size: " + index + " >= " + Count);
                }
                Items[index] = value;
            }
        }

        /** @return the item at the specified index. */
        public short Get(int index)
        {
            if (index >= Count)
                throw new IndexOutOfRangeException("index can't be >= size: " + index + " >= " + Count);
            return Items[index];
        }

        /** Sets the value at the specified index. */
        public void Set(int index, short value)
        {
            if (index >= Count)
                throw new IndexOutOfRangeException("index can't be >= size: " + index + " >= " + Count);
            Items[index] = value;
        }

        /** Increases the value at the specified index by the specified value. */
        public void Incr(int index, short value)
        {
            if (index >= Count)
                throw new IndexOutOfRangeException("index can't be >= size: " + index + " >= " + Count);
            // short arithmetic here and in Mul wraps on overflow unless the code is compiled
            // checked.
            Items[index] += value;
        }

        /** Multiplies the value at the specified index by the specified value. */
        public void Mul(int index, short value)
        {
            if (index >= Count)
                throw new IndexOutOfRangeException("index can't be >= size: " + index + " >= " + Count);
            Items[index] *= value;
        }

        /** Inserts an item into this array at the specified index. */
        public void Insert(int index, short value)
        {
            // An index equal to Count appends.
            if (index > Count)
                throw new IndexOutOfRangeException("index can't be > size: " + index + " > " + Count);
            var items = this.Items;
            if (Count == items.Length)
                items = this.Resize(Math.Max(8, (int)(Count * 1.75F)));
            // Ordered shifts the tail right by one. Unordered moves the current occupant to the
            // end instead, so inserting 9 at 0 into [1, 2] gives [9, 2, 1].
            if (Ordered)
                Array.Copy(items, index, items, index + 1, Count - index);
            else
                items[Count] = items[index];
            Count++;
            items[index] = value;
        }

        /** Swaps two positions in the array. */
        public void Swap(int first, int second)
        {
            if (first >= Count)
                throw new IndexOutOfRangeException("first can't be >= size: " + first + " >= " + Count);
            if (second >= Count)
                throw new IndexOutOfRangeException("second can't be >= size: " + second + " >= " + Count);
            var items = this.Items;
            var firstValue = items[first];
            items[first] = items[second];
            items[second] = firstValue;
        }

        /** Returns true if the array contains the given value. */
        public Boolean Contains(short value)
        {
            // The scan runs from the end, but the true/false answer is the same either way.
            var i = Count - 1;
            var items = this.Items;
            while (i >= 0)
                if (items[i--] == value)
                    return true;
            return false;
        }

        /** Returns the first index of the value, -1 if no value matched. */
        public int IndexOf(short value)
        {
            var items = this.Items;
            for (int i = 0, n = Count; i < n; i++)
                if (items[i] == value)
                    return i;
            return -1;
        }

        public int LastIndexOf(short value)
        {
            var items = this.Items;
            for (int i = Count - 1; i >= 0; i--)
                if (items[i] == value)
                    return i;
            return -1;
        }

        /** Removes the first instance of the specified value in the array.
         * @return True if value was found in the array. */
        public Boolean RemoveValue(short value)
        {
            var items = this.Items;
            for (int i = 0, n = Count; i < n; i++)
            {
                if (items[i] == value)
                {
                    RemoveIndex(i);
                    return true;
                }
            }
            return false;
        }

        /** Removes and returns the item at the specified index. */
        public short RemoveIndex(int index)
        {
            if (index >= Count)
                throw new IndexOutOfRangeException("index can't be >= size: " + index + " >= " + Count);
            var items = this.Items;
            var value = items[index];
            Count--;
            // Unordered removal moves the last item into the hole, so removing index 0 from [1, 2,
            // 3] leaves [3, 2].
            if (Ordered)
                Array.Copy(items, index + 1, items, index, Count - index);
            else
                items[index] = items[Count];
            return value;
        }

        /** Removes the items between the specified indices, inclusive. */
        public void RemoveRange(int start, int end)
        {
            // end is inclusive, so RemoveRange(1, 2) on 5 items removes 2 and leaves Count 3.
            if (end >= Count)
                throw new IndexOutOfRangeException("end can't be >= size: " + end + " >= " + Count);
            if (start > end)
                throw new IndexOutOfRangeException("start can't be > end: " + start + " > " + end);
            var items = this.Items;
            var count = end - start + 1;

            if (Ordered)
                Array.Copy(items, start + count, items, start, Count - (start + count));
            else
            {
                int lastIndex = this.Count - 1;
                // Unordered removal refills the gap from the end of the array in reverse order.
                for (int i = 0; i < count; ++i)
                    items[start + i] = items[lastIndex - i];
            }
            Count -= count;
        }

        /** Removes from this array all of the elements contained in the specified array.
         * @return true if this array was modified. */
        public Boolean RemoveAll(ShortArray array)
        {
            // One occurrence is removed per entry of array, so duplicates there remove that many
            // matches here. size mirrors Count as RemoveIndex shrinks it.
            int size = Count, startSize = size;
            var items = this.Items;
            for (int i = 0, n = array.Count; i < n; i++)
            {
                var item = array.Get(i);
                for (int ii = 0; ii < size; ii++)
                {
                    if (item == items[ii])
                    {
                        RemoveIndex(ii);
                        size--;
                        break;
                    }
                }
            }
            return size != startSize;
        }

        /** Removes and returns the last item. */
        public short Pop()
        {
            return Items[--Count];
        }

        /** Returns the last item. */
        public short Peek()
        {
            return Items[Count - 1];
        }

        /** Returns the first item. */
        public short First()
        {
            if (Count == 0) throw new Exception("Array is empty.");
            return this.Items[0];
        }

        /** Removes all items from this array. */
        public void Clear()
        {
            // Only Count is reset. Old values remain in Items and capacity is kept.
            Count = 0;
        }

        /** Reduces the internal array's Length to the needed Length. Use when the maximum Length of the array will not be needed again. */
        public short[] Shrink()
        {
            // Capacity becomes exactly Count, which can be 0. The returned array is the backing
            // storage itself.
            if (this.Items.Length != this.Count) this.Resize(this.Count);
            return Items;
        }


        /** Ensures this array can store the specified number of items Length without growing.
         * May set the array's Length to a higher number if the internal array's Length is
         * larger. */
        public short[] EnsureCapacity(int additionalCapacity)
        {
            var sizeNeeded = Count + additionalCapacity;
            //Ensures this array has the capacity to hold Count + additionalCapacity
            //Return the array for chaining.
            if (sizeNeeded > this.Items.Length)
            {
                // Unlike Add, this grows to exactly the needed size, at least 8, with no 1.75
                // factor.
                this.Resize(Math.Max(8, sizeNeeded));
            }
            return this.Items;
        }

        /** Sets the length of the array. The internal array's Length is increased if needed. New items are added at the end if the array
         * grows, or removed from the end if the array shrinks.
         * @return the specified Length array for chaining. */
        public short[] SetSize(int newSize)
        {
            if (newSize > Items.Length)
            {
                this.Resize(Math.Max(8, newSize));
            }
            // If newSize fits the current capacity, slots between the old Count and newSize keep
            // whatever Items held. Only a resize gives zeros.
            Count = newSize;
            return this.Items;
        }

        /** Creates a new array of the specified size, copying the contents of this array to the new array. */
        protected short[] Resize(int newSize)
        {
            var newItems = new short[newSize];
            short[] items = this.Items;

            // Only the first Count items are copied, and the rest of the new array is zero.
            Array.Copy(items, 0, newItems, 0,
                    Math.Min(Count, newItems.Length));
            this.Items = newItems;
            return newItems;
        }

        /** Sorts this array. The sort is not stable.
         * @see Sort */
        public void Sort()
        {
            // Only the live range is sorted, and slots past Count are left alone.
            Array.Sort(this.Items, 0, this.Count);
        }

        /** Reverses the order of the items in this array. */
        public void Reverse()
        {
            var items = this.Items;
            for (int i = 0, lastIndex = this.Count - 1, n = this.Count / 2; i < n; i++)
            {
                var ii = lastIndex - i;
                short temp = items[i];
                items[i] = items[ii];
                items[ii] = temp;
            }
        }
        /** Randomizes the order of the items in this array. */
        public void Shuffle()
        {
            var items = this.Items;
            for (int i = Count - 1; i >= 0; i--)
            {
                int ii = Mat.RandomInt(0, i);
                var temp = items[i];
                items[i] = items[ii];
                items[ii] = temp;
            }
        }

        /** Reduces the size of the array to the specified size if it is larger. */
        public void Truncate(int newSize)
        {
            if (Count <= newSize) return;
            Count = newSize;
        }

        /** Returns a random item from this array. */
        public short Random()
        {
            // An empty array returns 0, which cannot be told apart from a stored 0.
            if (Count == 0) return 0;
            return Items[Mat.RandomInt(0, Count - 1)];
        }

        /** Returns a new array containing the remaining items. */
        public short[] ToArray()
        {
            var array = new short[this.Count];
            Array.Copy(this.Items, 0, array, 0, this.Count);
            return array;
        }

        public override int GetHashCode()
        {
            // Unordered arrays use reference hashing, matching Equals, which treats them as equal
            // only to themselves.
            if (!this.Ordered) return base.GetHashCode();
            var items = this.Items;
            var h = 1;
            for (int i = 0, n = Count; i < n; i++)
            {
                // Example: [1, 2] hashes to (1 * 31 + 1) * 31 + 2 = 994.
                h = h * 31 + items[i];
            }
            return h;
        }

        public override Boolean Equals(object obj)
        {
            if (obj == this) return true;
            if (!this.Ordered) return false;
            if (!(obj is ShortArray)) return false;
            ShortArray other = (ShortArray)obj;
            if (!other.Ordered) return false;
            int n = this.Count;
            if (n != other.Count) return false;
            var items1 = this.Items;
            var items2 = other.Items;
            for (int i = 0; i < n; i++)
            {
                if (items1[i] != items2[i]) return false;
            }
            return true;
        }

        public override string ToString()
        {
            if (this.Count == 0) return "[]";
            var items = this.Items;
            var buffer = new System.Text.StringBuilder(32);
            buffer.Append('[');
            buffer.Append(items[0]);
            for (int i = 1; i < this.Count; i++)
            {
                buffer.Append(", ");
                buffer.Append(items[i]);
            }
            buffer.Append(']');
            return buffer.ToString();
        }

        public string ToString(string separator)
        {
            // An empty array gives an empty string here, while ToString() gives [].
            if (this.Count == 0) return "";
            var items = this.Items;
            var buffer = new System.Text.StringBuilder(32);
            buffer.Append(items[0]);
            for (int i = 1; i < this.Count; i++)
            {
                buffer.Append(separator);
                buffer.Append(items[i]);
            }
            return buffer.ToString();
        }
    }
}
