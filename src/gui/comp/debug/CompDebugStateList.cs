/*
 * Debug list panel with a list view, a heading text and the selected CompDebugWindowState tab.
 */
using Brirerix.gui.comp.list;
using TMPro;

namespace Brirerix.gui.comp.debug
{
    public class CompDebugStateList : UIComp
    {
        public CompListView List;
        public TMP_Text Head;
        public CompDebugWindowState SelectedTab;
    }
}
