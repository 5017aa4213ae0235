/*
 * Base for drop commands. execute runs start either immediately or, when Delay is positive, after
 * that many seconds in a coroutine on the app's coroutine container.
 */
using System.Collections;
using Glib.utils.commands;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.controller.drop
{
    
    public class CmdDrop : ICommand
    {
        [Inject]
        public AppContext AppContext;
        /// <summary>
        /// Seconds to wait before start; zero or a negative value runs start synchronously inside
        /// execute.
        /// </summary>
        public float Delay;

        public virtual void execute()
        {
            if (Delay > 0.0f)
                AppContext.CoroutineContainer.StartCoroutine(delayedStart());
            else
                start();
        }

        private IEnumerator delayedStart()
        {
            yield return new WaitForSeconds(Delay);
            start();
        }

        /// <summary>
        /// Subclasses override this; the base version does nothing.
        /// </summary>
        protected virtual void start()
        {
        }
    }
}
