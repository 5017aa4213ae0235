/*
 * Combines votes from many keys into one boolean: only keys voting against the default are stored,
 * and any such key flips Value away from the default.
 */
using System;
using System.Collections.Generic;

namespace Glib.utils
{
    public class BooleanComposite
    {
        private readonly bool _defaultValue;
        private readonly HashSet<Object> _keys  = new HashSet<Object>();

        public BooleanComposite( bool defaultValue = true)
        {
            _defaultValue = defaultValue;
        }

        public bool Value
        {
            get { return _keys.Count == 0 ? _defaultValue : !_defaultValue; }
        }

        /// <summary>
        /// Returns whether Value changed. With default true, SetValue("a", false) flips Value and
        /// returns true; a following SetValue("b", false) returns false, and Value turns true again
        /// only after both keys are set true or removed.
        /// </summary>
        public bool SetValue(Object key, bool v)
        {
            if (key == null) 
                throw new ArgumentException("null keys not allowed");

            var old = Value;
            if (v != _defaultValue)
                _keys.Add(key);
            else
                _keys.Remove(key);
            return old != Value;
        }

        public void RemoveKey(Object key)
        {
            if (key == null) 
                throw new ArgumentException("null keys not allowed");
            _keys.Remove(key);
        }

        public void Clear()
        {
            _keys.Clear();
        }
    }
}
