/*
 * Closes the generic tabs mediator over Tab and GameButton, so it can be used without type
 * arguments.
 */
using UIWidgets;
using Brirerix.gui.comp;
using Brirerix.gui.core;
using org.osflash.signals;
using UnityEngine.Events;
using SimpleSignal = org.osflash.signals.Signal;

namespace Brirerix.gui.controls
{
    public class UiTabs : UiTabs<Tab, GameButton> {}
}
