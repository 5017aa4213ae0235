/*
 * Base for an operation that owns a list of child operations. Children can be added or removed
 * only while the stack is Reseted, and the list is created on the first add. Resetting the stack
 * resets every child and drops the list, so children must be added again before the next Start.
 */
using System;
using System.Collections.Generic;

namespace Brirerix.Glib.assets
{
    internal abstract class AbstractOperationsStack : AbstractOperation
    {
        protected List<IOperation> _operations;

        public void AddOperation(IOperation operation)
        {
            if (State != States.Reseted) throw new Exception(string.Format("State!=States.Reseted state={0}", State));
            if (operation == null) throw new ArgumentNullException("Operation==null");
            if (_operations == null)
            {
                _operations = new List<IOperation>();
            }

            _operations.Add(operation);
        }

        public void RemoveOperation(IOperation operation)
        {
            if (State != States.Reseted) throw new Exception(string.Format("State!=States.Reseted state={0}", State));
            if (operation == null) throw new ArgumentNullException("Operation==null");
            // Removing an operation that was never added, or removing before any list exists, does
            // nothing.
            if (_operations != null)
            {
                int index = _operations.IndexOf(operation);
                if (index != -1)
                {
                    _operations.RemoveAt(index);
                }
            }
        }

        protected override void reset()
        {
            if (_operations != null)
            {
                foreach (var operation in _operations)
                {
                    operation.Reset();
                }

                _operations = null;
            }
        }
    }
}
