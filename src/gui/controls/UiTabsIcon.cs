/*
 * Same generic tabs mediator, closed over TabIcons and TabIconButtonBase.
 */
using UIWidgets;

namespace Brirerix.gui.controls
{
    public class UiTabsIcon : UiTabs<TabIcons, UIWidgets.TabIconButtonBase> {}
}
