/*
 * A window root component with no fields or overrides of its own.
 */
using Brirerix.gui.comp.mapEditor;

namespace Brirerix.gui.comp.mapEditor
{
    public class CompMapStorageWindow : CompRoot
    {
    }
}
