/*
 * Exposes a scroll list field; Validate only runs the base checks and does not require it.
 */
using Brirerix.gui.comp.list;
using UnityEngine;

namespace Brirerix.gui.comp.mapEditor
{
    public class CompMapStorageList : UIComp
    {
        [SerializeField] public CompScrollList List;

        public override void Validate()
        {
            base.Validate();
        }
    }
}
