using System;
using System.Collections.Generic;

namespace Brirerix.utils.commands
{
    /// <summary>
    /// A pool: GetOrCreate hands out a returned item, or a new one from FactoryMethod.
    /// </summary>
    public class Pull<T> where T : class
    {
        public Func<T> FactoryMethod;

        private readonly Stack<T> _items = new Stack<T>();

        public T GetOrCreate()
        {
            return _items.Count > 0 ? _items.Pop() : FactoryMethod();
        }

        public void Put(T item)
        {
            if (item != null && !_items.Contains(item)) _items.Push(item);
        }
    }
}
