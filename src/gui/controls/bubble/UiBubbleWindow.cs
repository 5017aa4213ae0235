/*
 * Runs a speech-bubble window that steps through the frames of its BubbleData. Each frame names
 * one of seven layouts registered in the state machine. The window switches to that layout and
 * passes the whole BubbleData to the layout's mediator. Frames advance through nextFrame, called
 * by the Next button or by a layout's FrameComplete signal. New data restarts at frame 0, and the
 * window closes itself once GetCurrentFrame returns null. FrameComplete handlers live from init to
 * Destroy, while the button click is bound only between enable and disable.
 */
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.controller.bubble;
using Brirerix.gui.comp.bubble;
using Brirerix.gui.utils;
using Mivotix.Di;

namespace Brirerix.gui.controls.bubble
{
    public class UiBubbleWindow : UiRootMediator<BubbleData, CompBubbleWindow>
    {
        [Inject]
        public UIBehaviorBuilder UIBehaviorBuilder;

        private StateMachine _stateMachine;

        /// <summary>
        /// Seven layout mediators: two without heroes and five with heroes. Each is registered
        /// below under the state name that a BubbleFrame's StateName must match.
        /// </summary>
        private UiBubbleStateWithoutHeroes _state1;
        private UiBubbleStateWithoutHeroes _state2;
        private UiBubbleStateWithHeroes _state3;
        private UiBubbleStateWithHeroes _state4;
        private UiBubbleStateWithHeroes _state5;
        private UiBubbleStateWithHeroes _state6;
        private UiBubbleStateWithHeroes _state7;

        protected override void init()
        {
            base.init();
            // The state machine has to exist before the AddUIState calls below register layouts in
            // it.
            _stateMachine = UIBehaviorBuilder.BuildStateMachine(this, true);
            View.BtnNext.SetObjectKey(UILinks.BUBBLE_NEXT_BTN);

            _state1 = UIBuilder.BuildProto<UiBubbleStateWithoutHeroes>(View.BubbleNoHeroes);
            _state2 = UIBuilder.BuildProto<UiBubbleStateWithoutHeroes>(View.BubbleNoHeroesImage);
            _state3 = UIBuilder.BuildProto<UiBubbleStateWithHeroes>(View.BubbleOneHero);
            _state4 = UIBuilder.BuildProto<UiBubbleStateWithHeroes>(View.BubbleOneHeroBlackHole);
            _state5 = UIBuilder.BuildProto<UiBubbleStateWithHeroes>(View.BubbleOneHeroBlackHoleFace);
            _state6 = UIBuilder.BuildProto<UiBubbleStateWithHeroes>(View.BubbleTwoHeroes);
            _state7 = UIBuilder.BuildProto<UiBubbleStateWithHeroes>(View.BubbleOneHeroImage);

            // Any layout can end its own frame, and this leads to the same advance as pressing
            // Next.
            _state1.FrameComplete.add(nextFrame);
            _state2.FrameComplete.add(nextFrame);
            _state3.FrameComplete.add(nextFrame);
            _state4.FrameComplete.add(nextFrame);
            _state5.FrameComplete.add(nextFrame);
            _state6.FrameComplete.add(nextFrame);
            _state7.FrameComplete.add(nextFrame);

            // These strings are the keys changeFrame uses for both ChangeState and GetState with
            // frame.StateName.
            UIBehaviorBuilder.AddUIState(_stateMachine, "NoHeroes", _state1, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, "NoHeroesImage", _state2, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, "OneHero", _state3, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, "OneHeroBlackHole", _state4, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, "OneHeroBlackHoleFace", _state5, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, "TwoHeroes", _state6, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, "OneHeroImage", _state7, this);

            UIBehaviorBuilder.BuildCloseByStageClick(this);
        }

        protected override void enable()
        {
            base.enable();

            View.BtnNext.Click.add(onNextClick);
        }

        private void onNextClick(UnityEngine.EventSystems.PointerEventData data)
        {
            nextFrame();
        }

        protected override void disable()
        {
            View.BtnNext.Click.remove(onNextClick);
            base.disable();
        }

        public override void Destroy(bool destroyGameObject = true)
        {
            // Undoes the FrameComplete subscriptions made in init, before the base class tears the
            // view down.
            _state1.FrameComplete.remove(nextFrame);
            _state2.FrameComplete.remove(nextFrame);
            _state3.FrameComplete.remove(nextFrame);
            _state4.FrameComplete.remove(nextFrame);
            _state5.FrameComplete.remove(nextFrame);
            _state6.FrameComplete.remove(nextFrame);
            _state7.FrameComplete.remove(nextFrame);
            base.Destroy(destroyGameObject);
        }

        private void nextFrame()
        {
            // The counter lives on the shared data, so a layout reading Data after AcceptData sees
            // the new index. Past the last frame, changeFrame depends on GetCurrentFrame returning
            // null and then closes the window.
            Data.CurrentFrame++;
            changeFrame(true);
        }

        public override void dataChanged()
        {
            base.dataChanged();

            // Any new bubble data starts again from its first frame.
            Data.CurrentFrame = 0;
            changeFrame(false);
        }

        public override void BeforeClose()
        {
            // Resets the shared counter on close, so it is not left past the end of the frames.
            Data.CurrentFrame = 0;
            base.BeforeClose();
        }

        private void changeFrame(bool useTransition)
        {
            BubbleFrame frame = Data.GetCurrentFrame();
            if (frame != null)
            {
                // Shows the layout first, then fetches the same state to reach its mediator. If
                // that state is not a StateUIMediator, the layout is shown but gets no data.
                _stateMachine.ChangeState(frame.StateName, false);
                StateUIMediator stateMediator = _stateMachine.GetState(frame.StateName, false) as StateUIMediator;
                if (stateMediator == null) return;
                stateMediator.Mediator.AcceptData(Data);
            }
            else
            {
                Close();
            }
        }
    }
}
