/*
 * Debug entry with three state objects (button, toggle and property) and a SelectableButton named
 * RendererBtn.
 */
using Brirerix.gui.comp.selectable;
using UnityEngine;

namespace Brirerix.gui.comp.debug
{
    public class CompDebugItem : UIComp
    {
        public GameObject StateButton;
        public GameObject StateToggle;
        public GameObject StateProperty;

        public SelectableButton RendererBtn;
    }
}
