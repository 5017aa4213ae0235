/*
 * Window root with one static item list marked Inject. Validate chains to CompRoot and passes the
 * list to AssertNotNull.
 */
using UnityEngine;
using Brirerix.gui.comp.list;
using Mivotix.Di;

namespace Brirerix.gui.comp.crops {
    public class CompCropsWindow : CompRoot
    {
        [Inject] public CompListStatic ItemsList;

        public override void Validate ()
        {
            base.Validate ();
            AssertNotNull(ItemsList, "ItemsList");
        }
    }
}
