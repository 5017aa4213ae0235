/*
 * Root mediator for the map storage window view, adding nothing beyond its base class.
 */
using Brirerix.gui.comp.mapEditor;
using Brirerix.gui.core;

namespace Brirerix.gui.controls.mapEditor
{
    public class UiMapStorageWindow: UiRootMediator<int, CompMapStorageWindow>
    {
        public UiMapStorageWindow() { }
    }
}
