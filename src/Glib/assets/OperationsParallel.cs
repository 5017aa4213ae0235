/*
 * Runs every child operation at once inside a single operation. Start starts them all, and each
 * Update advances every child, failing with the first child error found and completing once all
 * report done. An empty or null list completes immediately in Start.
 */
using Brirerix.Glib;
using UnityEngine;

namespace Brirerix.Glib.assets
{
    internal class OperationsParallel : AbstractOperationsStack
    {
        public OperationsParallel() : base()
        {

        }

        protected override void start()
        {
            if (_operations != null && _operations.Count > 0)
            {
                foreach (IOperation operation in _operations)
                    operation.Start();
            }
            else
            {
                Complete();
            }
        }

        protected override void update()
        {
            // Stays true only if every child reports done on this tick.
            bool ok = true;
            if (_operations != null && _operations.Count > 0)
            {
                foreach (IOperation operation in _operations)
                {
                    operation.Update();
                    if (operation.IsError())
                    {
                        Error(operation.ErrorMessage);
                        return;
                    }
                    if (!operation.IsDone()) ok = false;
                }
            }

            if (ok)
            {
                Complete();
            }
        }
    }

}
