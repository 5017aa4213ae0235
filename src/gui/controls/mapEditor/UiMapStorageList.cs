/*
 * Mediator for the map storage list view with bool data, adding nothing beyond its base class.
 */
using Brirerix.gui.comp.mapEditor;
using Brirerix.gui.core;
using Brirerix.model.provider;
using Mivotix.Di;

namespace Brirerix.gui.controls.mapEditor
{
    public class UiMapStorageList : UiMediatorComposite<bool, CompMapStorageList>
    {
        public UiMapStorageList() { }
    }
}
