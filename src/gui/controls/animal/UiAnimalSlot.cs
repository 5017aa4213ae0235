/*
 * One slot of a farm's animal row, shown through a state machine whose named states each own a
 * sub-view: buy, hungry, process, ready and empty. _validateData finds the animal by uid at this
 * slot's index in AnimalUids and switches to the matching state. Changes driven by signals are
 * animated. A slot whose index is beyond the uid count hides itself and waits for
 * OnAnimalViewAdded. After an animal is added, the slot holding it dispatches that signal once its
 * transition ends, which wakes the next slot, so slots reveal one after another.
 */
using System;
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.gui.comp.animal;
using Brirerix.gui.utils;
using Brirerix.model.proxy.farms;
using Mivotix.Di;
using Brirerix.objects;
using Brirerix.model.provider;


namespace Brirerix.gui.controls.animal
{
    public class UiAnimalSlot : UiMediatorComposite<AnimalSlotViewDataProvider, CompAnimalRenderer>
    {
        public static class States
        {
            public const string READY = "READY";
            public const string PROCCESS = "PROCCESS";
            public const string HUNGRY = "HUNGRY";
            public const string EMPTY = "EMPTY";
            public const string BUY = "BUY";
        }

        [Inject] public AnimalSignals AnimalSignals;
        [Inject] public UIBuilder UIBuilder;
        [Inject] public UIBehaviorBuilder UIBehaviorBuilder;
        [Inject] public BrirerixObjectProvider BrirerixObjectProvider;


        private UIMediator _empty;
        private UiAnimalSlotBuy _buy;
        private UiAnimalSlotReady _ready;
        private UiAnimalSlotProcess _proccess;
        private UiAnimalSlotWait _hungry;
        private StateMachine _stateMachine;

        protected override void init()
        {
            base.init();

            _empty = UIBuilder.BuildProto(View.PrefabEmpty);
            _buy = UIBuilder.BuildProto<UiAnimalSlotBuy>(View.PrefabBuy);
            _ready = UIBuilder.BuildProto<UiAnimalSlotReady>(View.PrefabReady);
            _hungry = UIBuilder.BuildProto<UiAnimalSlotWait>(View.PrefabHungry);
            _proccess = UIBuilder.BuildProto<UiAnimalSlotProcess>(View.PrefabProgress);

            _stateMachine = UIBehaviorBuilder.BuildStateMachine(this);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.READY, _ready);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.PROCCESS, _proccess);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.HUNGRY, _hungry);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.EMPTY, _empty);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.BUY, _buy);

            var transition = UIBuilder.BuildProto<UiAnimalSlotTransition>(View.PrefabTransition);
            transition.Initialize(gameObject.transform);

            // One transition object is shared by all three registered state pairs, and
            // getTransitionData tells it which pair is running.
            var weather = new StateTransitionAnimal(this, transition);
            injector.InjectInto(weather);
            weather.DataFunction = getTransitionData;

            _stateMachine.AddTransition(States.HUNGRY, States.PROCCESS, weather);
            _stateMachine.AddTransition(States.READY, States.HUNGRY, weather);
            _stateMachine.AddTransition(States.BUY, States.HUNGRY, weather);
        }

        FarmSlotViewInfo getTransitionData()
        {
            // Looks up view info by a key joining the viewed and target state names, for example
            // "HUNGRY_PROCCESS". It returns null when the slot has no data.
            return Data?.FarmModel.FarmInfo.GetSlotViewInfo(_stateMachine.ViewedState + "_" + _stateMachine.TargetState);
        }

        public override void dataChanged()
        {
            base.dataChanged();
            // Assigning data directly switches without animation, while signal-driven updates pass
            // true.
            _validateData(false);
        }

        void _validateData(bool useTransition)
        {
            // An index above the uid count has neither an animal nor the buy offer yet, so the
            // slot hides and waits for the previous slot to finish revealing. An index equal to
            // the count is kept and becomes the buy slot.
            if (Data == null || Data.Index > Data.FarmModel.AnimalUids.Count)
            {
                AnimalSignals.OnAnimalViewAdded.add(onAnimalViewAdded);
                ChangeActive(false);
                return;
            }

            // Removed here so a slot that has become valid stops reacting to later reveals.
            AnimalSignals.OnAnimalViewAdded.remove(onAnimalViewAdded);

            if (!IsActive) ChangeActive(true);

            Data.UseTransition = useTransition;

            // The model is resolved again on every validation, so it follows changes to the farm's
            // uid list.
            Data.AnimalModel = Data.AnimalUid == -1 ? null : BrirerixObjectProvider.GetObjectByUid(Data.AnimalUid) as AnimalObjectModel;

            // With no animal in the slot, the slot offers a purchase.
            if (Data.AnimalModel == null)
            {
                _buy.Data = Data;
                _stateMachine.ChangeState(States.BUY, useTransition);
                return;
            }

            // Any animal state not listed leaves the current view state unchanged.
            switch (Data.AnimalModel.AnimalState)
            {
                case AnimalState.PROCESS:
                    _proccess.Data = Data;
                    _stateMachine.ChangeState(States.PROCCESS, useTransition);
                    break;
                case AnimalState.HUNGRY:
                    _hungry.Data = Data;
                    _stateMachine.ChangeState(States.HUNGRY, useTransition);
                    break;
                case AnimalState.COMPLETE:
                    _ready.Data = Data;
                    _stateMachine.ChangeState(States.READY, useTransition);
                    break;
                
            }
            // Only slots holding an animal get this object key, since the buy path returns
            // earlier.
            View.RendererBubtton.SetObjectKey(UILinks.ANIMAL_SLOT);
        }

        protected override void enable()
        {
            base.enable();
            AnimalSignals.OnStateChanged.add(_stateChanged);
            AnimalSignals.OnAnimalAdded.add(onAnimalAdded);
        }

        void onAnimalViewAdded(FarmObjectModel farm, AnimalObjectModel animal)
        {
            if (Data == null) return;
            if (Data.FarmModel != farm) return;
            if (Data.AnimalModel != null) return;

            // Reacts only in the slot right after the last animal, which turns into the new buy
            // slot.
            if (Data.Index == Data.FarmModel.AnimalUids.Count)
                _validateData(false);
        }
        void onAnimalAdded(FarmObjectModel farm, AnimalObjectModel animal)
        {
            if (Data == null) return;
            if (Data.FarmModel != farm) return;
            if (Data.AnimalModel != null) return;

            // The former buy slot now holds the new animal. It animates into its state, then
            // announces the reveal once the state machine reaches its target, either at once or on
            // the next Changed.
            if (Data.Index == Data.FarmModel.AnimalUids.Count - 1)
            {
                _validateData(true);
                if (_stateMachine.ViewedState == _stateMachine.TargetState)
                {
                    animComplete();
                }
                else _stateMachine.Changed.addOnce(animComplete);
            }
        }

        void animComplete()
        {
            // Skips the announcement if the data was cleared or the animal was not resolved while
            // the animation ran.
            if (Data == null || Data.FarmModel == null || Data.AnimalModel == null) return;
            AnimalSignals.OnAnimalViewAdded.dispatch(Data.FarmModel, Data.AnimalModel);
        }
        void _stateChanged(AnimalObjectModel animalObjectModel)
        {
            // Only the slot whose animal changed validates again, with animation.
            if (Data != null && Data.AnimalUid == animalObjectModel.Uid)
            {
                _validateData(true);
            }
        }

        protected override void disable()
        {
            // Drops a pending addOnce listener so an unfinished animation cannot announce a reveal
            // after disable.
            _stateMachine.Changed.remove(animComplete);
            AnimalSignals.OnAnimalViewAdded.remove(onAnimalViewAdded);
            AnimalSignals.OnAnimalAdded.remove(onAnimalAdded);
            AnimalSignals.OnStateChanged.remove(_stateChanged);
            base.disable();
        }
    }
}
