/*
 * Debug log row with a TextMeshPro text and two buttons, one for printing and one for log mode.
 */
using TMPro;

namespace Brirerix.gui.comp.debug
{
    public class CompDebugLogItem : UIComp
    {
        public TMP_Text Text;
        public GameButton BtnPrintLog;
        public GameButton BtnLogMode;
    }
}
