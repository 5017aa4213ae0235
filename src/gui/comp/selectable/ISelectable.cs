/*
 * Declares a single read-write Selected flag.
 */
using Brirerix.gui.comp.selectable;


namespace Brirerix.gui.comp.selectable
{
    public interface ISelectable
    {
        bool Selected { get; set; }
    }
}
