/*
 * Runs operations to completion on ticks from an ITickDispatcher and calls each one's completion
 * or failure callback. AddOperation starts an operation and hooks two tick handlers when none are
 * active. OnExecuteUpdate updates every running operation and moves finished ones to a completed
 * list, which OnCompleteUpdate drains by invoking callbacks. When both lists are empty, the
 * handlers are removed and the dispatcher is stopped. Init must run before AddOperation, and after
 * Destroy every public method does nothing.
 */
using System;
using System.Collections.Generic;
using Glib.src.utils;

namespace Brirerix.Glib.assets
{
    public class OperationsExecutor
    {
        private ITickDispatcher _t;
        private bool _inProcess = false;
        private bool _destroyed = false;
        /// <summary>
        /// Registered operations with their callbacks; an entry leaves as soon as its operation
        /// finishes or is removed.
        /// </summary>
        private Dictionary<IOperation, OperationInfo> _operations = new Dictionary<IOperation, OperationInfo>();
        /// <summary>
        /// Running operations in the order they were added, updated in that order each tick.
        /// </summary>
        private List<IOperation> _executed = new List<IOperation>();

        /// <summary>
        /// Finished operations waiting for their callbacks, which run only from OnCompleteUpdate
        /// and never inside the loop over _executed.
        /// </summary>
        private List<OperationInfo> _completed = new List<OperationInfo>();


        public OperationsExecutor()
        {
        }

        public void Init(ITickDispatcher t)
        {
            if (_destroyed) return;
            if (t == null) throw new ArgumentNullException("ITickDispatcher is null");
            _t = t;
        }

        public void AddOperation(IOperation operation, Action<IOperation> onComplete = null, Action<IOperation> onFailed = null)
        {
            if (_destroyed) return;
            if (_t == null) throw new Exception("OperationsExecutor not inited");
            if (operation == null) throw new ArgumentNullException("operation==null");
            // Adding an operation that is already registered replaces its callbacks without
            // listing it twice, though the operation is started again.
            if (!_operations.ContainsKey(operation))
                _executed.Add(operation);

            _operations[operation] = new OperationInfo()
            {
                OnComplete = onComplete,
                OnFailed = onFailed,
                Operation = operation
            };

            operation.Start();
            StartProcess();
        }

        public void RemoveOperation(IOperation operation)
        {
            if (_destroyed) return;
            if (operation == null) return;
            if (!_operations.ContainsKey(operation)) return;
            // The operation is reset and dropped without invoking either callback.
            _operations.Remove(operation);
            operation.Reset();

            int idx = _executed.IndexOf(operation);
            if (idx != -1) _executed.RemoveAt(idx);
        }

        /// <summary>
        /// Clears a callback slot only when the passed delegate equals the stored one, so a null
        /// argument clears only a slot that is already null. Works only while the operation is
        /// running, because finished operations leave _operations.
        /// </summary>
        public void RemoveCallback(IOperation operation, Action<IOperation> onComplete = null,
            Action<IOperation> onFailed = null)
        {
            if (_destroyed) return;
            if (operation == null) return;
            if (!_operations.ContainsKey(operation)) return;

            OperationInfo info = _operations[operation];
            if (info.OnComplete == onComplete) info.OnComplete = null;
            if (info.OnFailed == onFailed) info.OnFailed = null;
            // OperationInfo is a struct, so the edited copy must be written back to the
            // dictionary.
            _operations[operation] = info;
        }

        private void StartProcess()
        {
            if (_destroyed) return;
            // Keeps the tick handlers from being registered twice.
            if (_inProcess) return;
            _inProcess = true;
            _t.TICK.add(OnExecuteUpdate);
            _t.TICK.add(OnCompleteUpdate);
            _t.Start();
        }

        private void StopProcess()
        {
            if (_destroyed) return;
            if (!_inProcess) return;
            _inProcess = false;
            _t.TICK.remove(OnExecuteUpdate);
            _t.TICK.remove(OnCompleteUpdate);
            _t.Stop();
        }

        private void OnCompleteUpdate()
        {
            if (_destroyed) return;
            List<OperationInfo> list = _completed;
            while (list.Count > 0)
            {
                // Entries are taken from the front, so callbacks run in completion order.
                OperationInfo info = list[0];
                list.RemoveAt(0);
                bool ok = _completeOperation(info);
                // A callback that destroyed the executor ends the drain at once, because the
                // collections are now null.
                if (!ok) return;
            }

            if (_executed.Count == 0 && _completed.Count == 0)
                StopProcess();
        }

        private void OnExecuteUpdate()
        {
            if (_destroyed) return;
            int i = 0;
            while (i < _executed.Count)
            {
                IOperation opertion = _executed[i];
                opertion.Update();
                // A finished operation is unregistered before its callback runs, so the callback
                // may add the same operation again; i is not advanced after RemoveAt.
                if (opertion.IsDone() || opertion.IsError())
                {
                    OperationInfo info = _operations[opertion];
                    _completed.Add(info);
                    _operations.Remove(opertion);
                    _executed.RemoveAt(i);
                }
                else
                {
                    i += 1;
                }
            }
            if (_executed.Count == 0 && _completed.Count == 0)
                StopProcess();
        }

        private bool _completeOperation(OperationInfo info)
        {
            if (info.Operation.IsError())
                info.OnFailed?.Invoke(info.Operation);
            else if (info.Operation.IsDone())
                info.OnComplete?.Invoke(info.Operation);
            // Reports whether the executor survived the callback.
            return !_destroyed;
        }

        public void Destroy()
        {
            if (_destroyed) return;
            _destroyed = true;

            _inProcess = false;

            // Every still-registered operation and every pending completed one is reset, and no
            // callback fires.
            if (_operations != null)
            {
                foreach (IOperation o in _operations.Keys)
                    o.Reset();
                _operations.Clear();
                _operations = null;
            }

            if (_completed != null)
            {
                foreach (OperationInfo info in _completed)
                    info.Operation.Reset();
                _completed = null;
            }

            if (_t != null)
            {
                _t.TICK.remove(OnExecuteUpdate);
                _t.TICK.remove(OnCompleteUpdate);
                _t.Stop();
                _t = null;
            }

            _executed = null;
        }

        /// <summary>
        /// Value type that pairs an operation with its two callbacks; its copies are independent,
        /// as RemoveCallback relies on.
        /// </summary>
        private struct OperationInfo
        {
            public IOperation Operation;
            public Action<IOperation> OnComplete;
            public Action<IOperation> OnFailed;
        }
    }
}
