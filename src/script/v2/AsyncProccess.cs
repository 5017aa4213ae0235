/*
 * Runs a coroutine-style process one step per DoFrame call. Execute supplies the root enumerator.
 * Yielding null pauses until the next frame. Yielding an IEnumerator or AsyncProccess runs it as a
 * nested step in the same frame, keeping the parent on _callStack to resume when the child ends.
 * The process counts as done only after Complete sets Out, and Destroy tears down the nested
 * chain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Brirerix.utils;
using org.osflash.signals;

namespace Brirerix.script.v2
{
    public abstract class AsyncProccess : IEnumerable
    {
        /// <summary>
        /// -1 means no id has been assigned yet; Id assigns one lazily on first read.
        /// </summary>
        private int _id = -1;
        private Stack<object> _callStack;
        private object _current = null;
        private Signal<AsyncProccess> _complete;
        
        protected AsyncProccess()
        {
        }

        public abstract IEnumerator Execute();

        public string Out
        {
            get; protected set;
        }
        
        public bool IsDestroyed
        {
            get; private set;
        }
        
        public IEnumerator Enumerator
        {
            get; private set;
        }

        public Signal<AsyncProccess> CompleteSignal
        {
            // Created on first access. Destroy clears listeners only when it exists.
            get { return _complete ?? (_complete = new Signal<AsyncProccess>()); }
        }

        public int Id
        {
            get
            {
                if (_id == -1) _id = UniqueId.NewId;
                return _id;
            }
        }

        /// <summary>
        /// Caches the enumerator, so Execute runs once per instance and later calls return the
        /// same, partly consumed enumerator.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            if (Enumerator == null)
            {
                Enumerator = Execute();
            }
            return Enumerator;
        }

        /// <summary>
        /// Listeners are removed even on a repeat call. The teardown below runs once, guarded by
        /// IsDestroyed.
        /// </summary>
        public void Destroy()
        {
            if (_complete != null)
            {
                _complete.removeAll();
            }
            if(this.IsDestroyed) return;
            DestroyEnumerator(Enumerator);
            Enumerator = null;
            this.IsDestroyed = true;
            destroy();
        }
	
        /// <summary>
        /// Follows the yield chain through e.Current. A nested process is destroyed, which recurses
        /// through its own chain, and a nested enumerator is followed further.
        /// </summary>
        private void DestroyEnumerator(IEnumerator e)
        {
            if(e == null)return;
            var current = e.Current;
            if(current is AsyncProccess)
            {
                (current as AsyncProccess).Destroy();
                return;
            }
            if (current is IEnumerator)
            {
                DestroyEnumerator(current as IEnumerator);
                return;
            }
        }
        
        protected virtual void destroy()
        {

        }

        /// <summary>
        /// Out is set before dispatch, so listeners already see IsDone true; Destroy then removes
        /// the listeners. An empty outKey leaves IsDone false.
        /// </summary>
        public virtual void Complete(string outKey = "complete")
        {
            this.Out = outKey;
            if (_complete != null)
            {
                _complete.dispatch(this);
            }
            this.Destroy();
        }

        public bool IsDone
        {
            get
            {
                return !String.IsNullOrEmpty(this.Out);
            }
        }

        public void DoFrame()
        {
            if (this.IsDone || IsDestroyed) return;
            #region inprocess
            if (_current != null)
            {
                if (_current is AsyncProccess)
                {
                    var proccess = _current as AsyncProccess;
                    proccess.DoFrame();
                    if (proccess.IsDone)
                    {
                        _current = null;
                        // The child has finished, so the parent continues in this same frame.
                        DoFrame();
                    }
                    else
                    {
                        return;
                    }
                }
                else if (_current is IEnumerator)
                {
                    doEnumerator(_current as IEnumerator);
                }
                return;
            }
            #endregion
            #region exit
            // For example, root yields child C, which yields null once. On frame 1, root is pushed
            // and C pauses. On frame 2, C ends, _current clears, and root is popped here to resume
            // after its yield.
            if (_callStack != null && _callStack.Count > 0)
            {
                _current = _callStack.Pop();
                DoFrame();
                return;
            }
            // Only the first call creates the root. After the root ends with an empty stack,
            // DoFrame does nothing until Complete is called.
            if (Enumerator == null)
            {
                _current = GetEnumerator();
                DoFrame();
            }
            #endregion
        }
	    	
        void doEnumerator(IEnumerator e)
        {
            bool next;
            next = e.MoveNext();
            if ( next )
            {
                var current = e.Current;
                // _current stays this enumerator, so the next frame resumes it with MoveNext.
                if (current == null)
                    return;
                // The enumerator that yielded is pushed, giving one stack entry per nesting level.
                addToStack(_current);
                _current = current;
                this.DoFrame();
            }else
            {
                // Clearing _current makes the recursive DoFrame pop the parent from _callStack.
                _current = null;
                this.DoFrame();
            }
        }
    	
        void addToStack(object item)
        {
            if (_callStack == null)
            {
                _callStack = new Stack<object>();
            }
            _callStack.Push(item);
        }
    }
}
