/*
 * Debug window root whose only addition to CompRoot is its state list panel.
 */
namespace Brirerix.gui.comp.debug
{
    public class CompDebugWindow : CompRoot
    {
        public CompDebugStateList List;
    }
}
