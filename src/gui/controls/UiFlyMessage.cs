/*
 * Floating message that places itself at Data.Position with the given text and animation speed,
 * then closes itself once the animator leaves the Open state on the Base Layer.
 */
using UnityEngine;
using Brirerix.gui.comp;
using Brirerix.controller;
using Brirerix.gui.core;
using Brirerix.gui.behaviours;
using Brirerix.model.proxy.localizeText;


namespace Brirerix.gui.controls
{
    public class UiFlyMessage : UiRootMediator<FlyMessageData, CompFlyMessage>
    {
        protected override void enable()
        {
            base.enable();
            // One-shot listener; disable removes it in case the window closes before the Open
            // state ends.
            Animations.StateExit.addOnce(onOpenComplete, "Open", "Base Layer");
        }

        protected override void disable()
        {
            Animations.StateExit.remove(onOpenComplete, "Open", "Base Layer");
            base.disable();
        }

        void onOpenComplete()
        {
            Close();
        }

        public override void dataChanged()
        {
            base.dataChanged();
            View.Text.Data = Data.Text;
            gameObject.transform.position = Data.Position;
            Animations.SetSpeed(Data.Speed);
        }
    }
}
