/*
 * Five string constants naming debug view states. List is lowercase, while the other four are
 * capitalised.
 */
namespace Brirerix.gui.controls.debug {
    public class DebugStates {
        public const string List = "list";
        public const string None = "None";
        public const string Console = "Console";
        public const string Statistic = "Statistic";
        public const string PropertyList = "PropertyList";
    }
}
