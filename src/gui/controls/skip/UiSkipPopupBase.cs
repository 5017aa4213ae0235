/*
 * Base skip popup that shows a header, a countdown and a skip button placed over a game object,
 * and can outline that object. Clicking the button dispatches the data's SkipCallback and closes
 * the popup. Disable clears all callback listeners and the outline. Subclasses supply TimeRemain
 * and may keep the stage-click close behaviour they build. The popup also closes when a window
 * opens or the map moves.
 */
using Brirerix.animations.view;
using Brirerix.gui.behaviours;
using Brirerix.gui.comp;
using Brirerix.gui.controls.btns;
using Brirerix.gui.utils;
using Brirerix.locations;
using Brirerix.objects.brirerixObject.view;
using Mivotix.Di;

namespace Brirerix.gui.controls.skip
{
    public class UiSkipPopupBase : UiRootMediator<SkipPopupObserver, CompSkipPopup>
    {
        [Inject] public UIBehaviorBuilder UIBehaviorBuilder;
        [Inject] public ILocationModule LocationModule;

        private UiTimer _timer;
        private UiSkipBtn _itemPointBtn;
        private UIToGameObjectPositionBehavior _mover;

        private BrirerixObjectMediator _objectMediator;

        protected override void init()
        {
            base.init();
            _timer = UIBuilder.BuildTimer(View.Timer, this);
            _itemPointBtn = UIBuilder.BuildSkipBtn(View.Btn, this, ItemPointCountFormat.CURRENT);
            _itemPointBtn.Btn.SoundKey = "btn_diamonds";
            _mover = UIBehaviorBuilder.BuildUIToGameObjectPositionBehavior(this);

            // Virtual hook so subclasses can hold a reference to the close behaviour they build.
            _initCloseBehavior();
            UIBehaviorBuilder.BuildUIBehaviorCloseByWindowOpen(this);
            UIBehaviorBuilder.BuildCloseByMapMove(this);
        }

        protected virtual void _initCloseBehavior()
        {
            UIBehaviorBuilder.BuildCloseByStageClick(this);
        }

        protected override void enable()
        {
            base.enable();
            _itemPointBtn.ItemPoint.View.Btn.Click.add(onClick);
        }
        

        protected override void disable()
        {
            // Every disable strips all listeners, so a caller has to add its callback again for
            // each new opening.
            Data.SkipCallback?.removeAll();
            _itemPointBtn.ItemPoint.View.Btn.Click.remove(onClick);
            base.disable();
            removeOutline();
        }

        private void onClick(UnityEngine.EventSystems.PointerEventData data)
        {
            Data.SkipCallback?.dispatch();
            Close();
        }

        protected virtual int TimeRemain()
        {
            // Default time when no model provides one.
            return 0;
        }

        public override void dataChanged()
        {
            base.dataChanged();
            // The previous object's outline is removed before a new target is outlined, so at most
            // one object carries this popup's outline.
            removeOutline();
            _mover.Model = Data.Model;
            View.Header.Data = Data.Header;
            // TimeRemain is evaluated twice, once for the timer and once for the skip button data.
            _timer.Data = TimeRemain();
            _itemPointBtn.Data = new SkipBtnData { TimeRemain = TimeRemain(), SkipId = Data.SkipId };

            if (Data.ShowObjectOutline)
            {
                // The mediator is looked up by uid in the current location. If none is found,
                // nothing is outlined and removeOutline later has nothing to undo.
                _objectMediator = LocationModule.Current.GetMediator(Data.Model.Uid);
                if (_objectMediator != null)
                    _objectMediator.OutlineEffect = OutlineEffect.Default;
            }
        }

        private void removeOutline()
        {
            if(_objectMediator != null)
                _objectMediator.OutlineEffect = null;
            _objectMediator = null;
        }
    }
}
