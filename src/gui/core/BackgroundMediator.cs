/*
 * Manages a shared clickable backdrop behind windows. Show and hide requests are keyed values in a
 * BooleanComposite, and the backdrop is shown only while the composite's value is true. It starts
 * disabled and inactive, and clicks on it dispatch StageClicked. While visible, it detaches during
 * depth sorting and is then reparented under the top layer, or at the bottom of the window layer
 * when there is no top layer.
 */
using System;
using Glib.utils;
using Brirerix.gui.comp;
using Brirerix.gui.controls;
using Mivotix.Di;
using UnityEngine.EventSystems;


namespace Brirerix.gui.core
{
    public class BackgroundMediator : UiMediatorComposite<int, CompBackgroound>
    {
        [Inject] public GuiSignals uiSignals;
        [Inject] public UILayerManager layers;
        [Inject] public UIInteractiveSystem UIInteractiveSystem;
        public BooleanComposite visible = new BooleanComposite(false);

        protected override void init()
        {
            base.init();
            View.Btn.SoundKey = null;
            View.Btn.CurrentTargetClick.add(onBackgroudClick);
            View.Btn.SetObjectKey("BackgroundMediator.Btn");
            // The button's object key is registered as interactive before the mediator is disabled
            // and hidden.
            UIInteractiveSystem.AddInteractive(View.Btn.GetObjectKey());
            Disable();
            ChangeActive(false, "native");

            if (Animations != null)
            {
                Animations.StateExit.add(onCloseExit, "Close");
            }
            
            uiSignals.HideBackground.add(hideBackground);
            uiSignals.ShowBackground.add(showBackground);
            
            uiSignals.DepthSortStart.add(OnDepthSortStart);
            uiSignals.DepthSortEnd.add(OnDepthSortEnd);
        }

        /// <summary>
        /// Called when the Close animation exits, or directly when there are no animations;
        /// deactivates the object only if no show has enabled it again meanwhile.
        /// </summary>
        void onCloseExit()
        {
            if (State == UiMediatorState.Disabled)
            {
                ChangeActive(false, "native");
            }
        }

        void OnDepthSortStart()
        {
            if (!visible.Value)
            {
                return;
            }
            
            // A visible backdrop leaves its parent here and is reattached in OnDepthSortEnd.
            gameObject.transform.SetParent(null);
        }

        void showBackground(string uniKey)
        {
            visible.SetValue(uniKey, true);

            if (!visible.Value)
            {
                return;
            }

            // During Init the key's value is recorded but nothing is shown yet.
            if (State == UiMediatorState.Init)
            {
                return;
            }
            
            Enable();
            ChangeActive(true, "native");
            if (Animations != null)
            {
                Animations.SetAnimatorTrigger("Open");
            }
        }

        void OnDepthSortEnd(LayerData maxLayer, int index)
        {
            if (!visible.Value)
            {
                return;
            }

            if (maxLayer != null)
            {
                // With index -1 the backdrop goes below the layer's top two children; a layer with
                // 5 other children gives index 3, and fewer than 2 gives 0.
                if (index == -1)
                {
                    index = Math.Max(maxLayer.obj.transform.childCount - 2, 0);
                }
                gameObject.transform.SetParent(maxLayer.obj);
                gameObject.transform.SetSiblingIndex(index); 
            }
            else
            {
                gameObject.transform.SetParent(layers.GetLayerTransform("window"));
                gameObject.transform.SetSiblingIndex(0);
            }
        }

        void onBackgroudClick(PointerEventData data)
        {
            uiSignals.StageClicked.dispatch();
        }

        void hideBackground(string key = "native")
        {
            visible.SetValue(key, false);

            // Nothing changes while the composite is still true or the mediator is already
            // disabled.
            if (visible.Value || State == UiMediatorState.Disabled)
            {
                return;
            }
            
            Disable();
            if (Animations != null)
            {
                Animations.SetAnimatorTrigger("Close");
            }
            else
            {
                onCloseExit();
            }
        }
    }
}
