/*
 * Takes the place of a bundle load when the proxy runs in local mode: nothing is fetched, and the
 * first Update reports completion with a null bundle.
 */
using UnityEngine;

namespace Brirerix.Glib.assets
{
    public class BundleLoadOperationLocalMode : BundleLoadOperation
    {
        public BundleLoadOperationLocalMode() : base()
        {
        }

        protected override void start()
        {
            // nop
        }

        protected override void update()
        {
            LoadComplete(null);
        }

        protected override void reset()
        {
            // nop
        }
    }

}
