/*
 * Bubble state with up to two messages and two Spine heroes, each built only if its view slot
 * exists. dataChanged copies the current frame's background, foreground, messages and heroes into
 * those parts. While enabled, onFrame runs every frame and places the view's hole over the frame's
 * hole target in UI camera screen space. disable stops those updates and clears the hole.
 */
using Brirerix.controller.bubble;
using Brirerix.gui.comp.bubble;
using Brirerix.gui.utils;
using Brirerix.utils;
using UnityEngine;
using Di = Mivotix.Di;

namespace Brirerix.gui.controls.bubble
{
    public class UiBubbleStateWithHeroes: UiBubbleState<CompBubbleWithHeroes>
    {
        [Di.Inject]
        public AppContext AppContext;
        
        [Di.Inject]
        public IGlobalTimer GlobalTimer;
        
        [Di.Inject]
        public UIBuilder UIBuilder;
        
        private UiBubbleMessage _message1;
        private UiBubbleMessage _message2;
        private UiSpine _hero1;
        private UiSpine _hero2;

        protected override void init()
        {
            base.init();

            if (View.Message1 != null)
            {
                _message1 = UIBuilder.BuildBubbleMessage(View.Message1, this);
            }

            if (View.Message2 != null)
            {
                _message2 = UIBuilder.BuildBubbleMessage(View.Message2, this);
            }

            if (View.Hero1Container != null)
            {
                _hero1 = UIBuilder.BuildSpine(View.Hero1Container, this);
            }

            if (View.Hero2Container != null)
            {
                _hero2 = UIBuilder.BuildSpine(View.Hero2Container, this);
            }
            
            if (View.BtnNext != null)
            {
                View.BtnNext.SetObjectKey(UILinks.BUBBLE_NEXT_BTN);
            }
        }

        protected override void enable()
        {
            base.enable();

            GlobalTimer.onFrame.add(onFrame);
        }

        protected override void disable()
        {
            GlobalTimer.onFrame.remove(onFrame);

            if (View.Hole != null)
            {
                // The hole is cleared once per-frame updates stop, so it does not keep its last
                // position.
                View.Hole.Clear();
            }
            
            base.disable();
        }

        private void onFrame()
        {
            // With no hole view, no data or no hole target in the frame, the hole stays where it
            // was.
            if (View.Hole == null || Data == null)
            {
                return;
            }
            
            var frame = Data.GetCurrentFrame();
            var holeTarget = frame?.HoleTarget;

            if (holeTarget == null)
                return;

            View.Hole.Center = AppContext.UiCamera.WorldToScreenPoint(holeTarget.GetValidCenter());

            // The size goes through WorldToScreenPoint like a point, and half of its smaller axis
            // becomes the radius, with a floor of 300. For example, (800, 500) gives min(400, 250)
            // = 250, which is raised to 300; (1000, 900) gives 450.
            var holeSize = AppContext.UiCamera.WorldToScreenPoint(holeTarget.GetValidSize());
            View.Hole.TargetRadius(Mathf.Max(300, Mathf.Min(holeSize.x / 2, holeSize.y / 2)), 120);
        }

        public override void dataChanged()
        {
            base.dataChanged();
            
            // Unlike onFrame, this path does not check for null, so Data and its current frame
            // must exist here. Children missing from the view are skipped.
            var frame = Data.GetCurrentFrame();
            
            if (View.Bg != null)
            {
                View.Bg.Validate(frame.BgLink);
            }
            
            if (View.Fg != null)
            {
                View.Fg.Validate(frame.FgLink);
            }
            
            if (_message1 != null)
            {
                _message1.Data = frame.Message1;
            }
            
            if (_message2 != null)
            {
                _message2.Data = frame.Message2;
            }
            
            if (_hero1 != null)
            {
                _hero1.Data = frame.Hero1;
            }
            
            if (_hero2 != null)
            {
                _hero2.Data = frame.Hero2;
            }
        }
    }
}
