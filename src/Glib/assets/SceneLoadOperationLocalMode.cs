/*
 * Local-mode scene load with no start work; it completes on an Update once its held AsyncOperation
 * exists and reports done, and reset drops that operation before clearing the base fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Brirerix.Glib.assets
{
    public class SceneLoadOperationLocalMode : SceneLoadOperation
    {
        private AsyncOperation m_Operation;

        public SceneLoadOperationLocalMode() : base()
        {
        }

        protected override void start()
        {
            // nop
        }

        protected override void update()
        {
            if(m_Operation!=null && m_Operation.isDone)
                Complete();
        }

        protected override void reset()
        {
            if(m_Operation!=null)
            {
                m_Operation=null;
            }

            base.reset();
        }
    }

}
