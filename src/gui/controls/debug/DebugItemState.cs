/*
 * String keys for the three renderer states that UIDebugItem registers and switches between.
 */
namespace Brirerix.gui.controls.debug {
    public class DebugItemState {
        public const string Button = "button";
        public const string Toggle = "toggle";
        public const string Property = "property";
    }
}
