/*
 * Start button for a waiting box when no slot is crafting. A click starts crafting at the slot's
 * index, and an object key is set from that index on each enable.
 */
using Brirerix.controller.box;
using Brirerix.gui.comp.box.boxes;
using Brirerix.model.box;
using Mivotix.Di;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.box.boxes
{
    public class UIBoxBtnStart : UiMediatorComposite<BoxSlotModel, CompBoxBtnStart>
    {
        [Inject]
        public IBoxCmds BoxCmds;

        protected override void init()
        {
            base.init();
            View.Btn.GetText.SetTextLink("WindowBox.StartPanel.Btn");
        }

        protected override void enable()
        {
            base.enable();
            View.Btn.Click.add(clicked);
            // The key is the start prefix plus the slot index, read from Data each time the button
            // is enabled.
            View.Btn.SetObjectKey(UILinks.BOX_START_BTN + Data.Index);
        }

        void clicked(PointerEventData pointerEventData)
        {
            if (Data == null)
            {
                return;
            }
            BoxCmds.StartCraft(Data.Index);
        }

        protected override void disable()
        {
            View.Btn.Click.remove(clicked);
            base.disable();
        }
    }
}
