/*
 * Skip popup for a respawning object. Its remaining time comes from the object's timer, and on
 * each data change the stage-click close filter is set to that object. A state change of this same
 * object to any state other than 2 closes the popup.
 */
using Brirerix.controller.respObj;
using Brirerix.gui.behaviours;
using Brirerix.model.proxy.respObj;
using Brirerix.model.provider;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.gui.controls.skip
{
    public class UiSkipPopupRespObject : UiSkipPopupBase
    {
        [Inject] public RespObjectSignals RespSignals;
        [Inject] public TimersProvider TimersProvider;

        private UIBehaviorCloseByStageClick _b;

        protected override void enable()
        {
            base.enable();
            RespSignals.OnStateChanged.add(onStateChanged);
        }

        protected override void _initCloseBehavior()
        {
            // The built behaviour is stored so dataChanged can point its filter at the current
            // model.
            _b = UIBehaviorBuilder.BuildCloseByStageClick(this);
        }

        public override void dataChanged()
        {
            base.dataChanged();
            UIBehaviorCloseByStageClick.UpdateObjectFilter(_b, Data.Model);
        }

        private void onStateChanged(RespObjectModel model)
        {
            // ReferenceEquals limits the check to this popup's model, so changes on other objects
            // are ignored.
            if(Data != null && ReferenceEquals(model, Data.Model) && model.State != 2)
                Close();
        }

        protected override void disable()
        {
            RespSignals.OnStateChanged.remove(onStateChanged);   
            base.disable();
        }

        protected override int TimeRemain()
        {
            var model = Data.Model as RespObjectModel;
            // Models that are not RespObjectModel use the base time of 0.
            return model != null ? TimersProvider.GetTimeRemain(model.TimerUid) : base.TimeRemain();
        }
    }
}
