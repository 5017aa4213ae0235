/*
 * Local-mode manifest load: nothing is loaded, and the first Update completes the operation with
 * Result left null.
 */
using UnityEngine;

namespace Brirerix.Glib.assets
{
    public class ManifestLoadOperationLocal : ManifestLoadOperationBase
    {
        public ManifestLoadOperationLocal() : base()
        {
        }

        protected override void start()
        {
            // nop
        }

        protected override void update()
        {
            Complete();
        }

        protected override void reset()
        {
            // nop
        }
    }

}
