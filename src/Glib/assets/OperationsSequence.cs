/*
 * Runs child operations one after another inside a single operation, starting the next only when
 * the current one reports done. The first child error fails the whole sequence, and an empty or
 * null list completes at once.
 */
using Brirerix.Glib;
using System;
using UnityEngine;

namespace Brirerix.Glib.assets
{
    internal class OperationsSequence : AbstractOperationsStack
    {
        /// <summary>
        /// Index of the running child; reset sets it back to zero so a pooled sequence begins from
        /// the first child.
        /// </summary>
        private int _index;

        public OperationsSequence() : base()
        {

        }

        protected override void start()
        {
            if (_operations == null || _operations.Count == 0)
                Complete();
            else
                _startCurrent();
        }

        private void _startCurrent()
        {
            IOperation operation = _operations[_index];
            operation.Start();
        }

        protected override void update()
        {
            IOperation operation = _operations[_index];
            operation.Update();
            if (operation.IsError())
                Error(operation.ErrorMessage);
            else if (operation.IsDone())
            {
                // Example: with three children, after the third is done _index reaches 3 and the
                // sequence completes.
                _index += 1;
                if (_index >= _operations.Count)
                    Complete();
                else
                    _startCurrent();
            }
        }

        protected override void reset()
        {
            base.reset();
            _index = 0;
        }
    }

}
