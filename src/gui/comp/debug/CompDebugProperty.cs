/*
 * Label and value text pair for showing one debug property.
 */
using TMPro;

namespace Brirerix.gui.comp.debug
{
    public class CompDebugProperty : UIComp
    {
        public TMP_Text Label;
        public TMP_Text Value;
    }
}
