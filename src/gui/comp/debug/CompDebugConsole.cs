/*
 * Debug console view with a TextMeshPro input field, a list view and a submit button, and no
 * Validate check.
 */
using Brirerix.gui.comp.list;
using TMPro;
using UnityEngine;

namespace Brirerix.gui.comp.debug
{
    public class CompDebugConsole : UIComp
    {
        public TMP_InputField Input;
        public CompListView List;
        public GameButton SubmitBtn;
    }
}
