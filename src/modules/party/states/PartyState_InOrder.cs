/*
 * State while an order is running. init registers the timeout, completion and decline transitions
 * and creates the clan-help helper. beforeStart attaches the view model and builds the wait timer
 * from the order lifetime and timestampState, and afterStart then checks the order. The timer's
 * TIME_IS_OUT, loading the last slot, or declining each leads out of the state through one of
 * those transitions. stop and destroy drop the timer so a later beforeStart builds a fresh one.
 */
using Brirerix.confs.utils;
using Brirerix.modules.party.controller;
using Brirerix.modules.party.data;
using Brirerix.modules.party.transitions;
using Brirerix.modules.stateMachine;
using Mivotix.Di;

namespace Brirerix.modules.party.states
{
    public class PartyState_InOrder : PartyState
    {
        [Inject]
        public PartyModuleInfo partyModuleInfo;

        private TimeControl _wait_timer;

        private B_PartyClanHelps _clanHelp;

        public PartyState_InOrder(int userGid) : base(userGid)
        {
        }

        public override void init(IntStateMachine _state_machine)
        {
            base.init(_state_machine);
            addTransition("ORDER_TIME_COMPLETE", new PartyStateTrans_OrderTimeComplete());
            addTransition("ORDER_COMPLETE", new PartyStateTrans_PartyComplete());
            addTransition("ORDER_DECLINE", new PartyStateTrans_PartyDeclined());
            _clanHelp = new B_PartyClanHelps();
            injector.InjectInto(_clanHelp);
            _clanHelp.init();
        }

        public override void afterStart()
        {
            base.afterStart();
            _validateState();
        }

        /// <summary>
        /// Checked in this order: completed slots win over an expired timer, so an order filled
        /// exactly at timeout still completes; only when neither holds do clan help and the timer
        /// start.
        /// </summary>
        private void _validateState()
        {
            if (this.party.info.isAllSlotsCompleted())
            {
                completeParty();
            }
            else if (leftTime() <= 0)
            {
                onOrderTimeOut();
            }
            else
            {
                _clanHelp.play();
                _wait_timer.activate();
            }
        }

        public virtual void declineParty()
        {
            startTransition("ORDER_DECLINE");
        }

        /// <summary>
        /// Guarded, so calling it while any slot is still open does nothing.
        /// </summary>
        public virtual void completeParty()
        {
            if (this.party.info.isAllSlotsCompleted())
            {
                startTransition("ORDER_COMPLETE");
            }
        }

        /// <summary>
        /// Marks the slot unlocked with state 10, tells listeners through SLOT_COMPLETED, and
        /// completes the party when this was the last open slot.
        /// </summary>
        public virtual void slotLoad_Service(int slotIndex)
        {
            PartySlotInfo slot = this.party.info.targetOrder.getSlot(slotIndex);
            slot.locked = false;
            slot.state = 10;
            this.party.SLOT_COMPLETED.dispatch(slotIndex);
            if (this.party.info.isAllSlotsCompleted())
            {
                completeParty();
            }
        }

        /// <summary>
        /// Re-reads timestampState, which transitions may have moved, before validating again.
        /// </summary>
        public override void restart()
        {
            base.restart();
            _wait_timer.startTimestamp = this.party.info.timestampState;
            _validateState();
        }

        /// <summary>
        /// Builds the timer only while _wait_timer is null; stop and destroy set it back to null.
        /// </summary>
        private void _initTimer()
        {
            if (_wait_timer == null)
            {
                _wait_timer = new TimeControl(this.party.info.targetOrder.lifetime,
                    this.party.info.timestampState);
                injector.InjectInto(_wait_timer);
                _wait_timer.TIME_IS_OUT.add(onOrderTimeOut);
            }
        }

        public override void beforeStart()
        {
            base.beforeStart();
            this.party.info.targetOrder.view = partyModuleInfo.getViewModel(this.party.view_id);
            _initTimer();
        }

        private void onOrderTimeOut()
        {
            _clanHelp.stop();
            startTransition("ORDER_TIME_COMPLETE");
        }

        /// <summary>
        /// Clamped to 0, also when no timer exists.
        /// </summary>
        public override int leftTime()
        {
            if (_wait_timer == null || _wait_timer.leftTime <= 0)
            {
                return 0;
            }

            return _wait_timer.leftTime;
        }

        /// <summary>
        /// Time spent so far; e.g. lifetime 3600 with 600 left gives 3000, which the leaving
        /// transitions add to timestampState.
        /// </summary>
        public virtual int executeTime()
        {
            return this.party.info.targetOrder.lifetime - leftTime();
        }

        public override void destroy()
        {
            if (_wait_timer != null)
            {
                _wait_timer.destroy();
            }

            _wait_timer = null;
            if (_clanHelp != null)
            {
                _clanHelp.destroy();
            }

            _clanHelp = null;
            base.destroy();
        }

        public override void stop()
        {
            base.stop();
            if (_clanHelp != null)
            {
                _clanHelp.stop();
            }

            if (_wait_timer != null)
            {
                _wait_timer.destroy();
            }

            _wait_timer = null;
        }
    }
}
