/*
 * State that waits before the next order. beforeStart attaches the view model to the preview order
 * and, on every start, builds and activates a new wait timer from info.time and timestampState.
 * When the timer runs out it is deactivated and TIME_COMPLETE starts; skipTime instead starts
 * TIME_SKIP, whose price comes from the skip provider. stop and destroy dispose of the timer.
 */
using Brirerix.confs.utils;
using Brirerix.items;
using Brirerix.modules.party.data;
using Brirerix.modules.party.transitions;
using Brirerix.modules.stateMachine;
using Mivotix.Di;
using Brirerix.model.provider;
using Brirerix.net.bridge;
using Brirerix.model.proxy;

namespace Brirerix.modules.party.states
{
    public class PartyState_Respawn : PartyState
    {
        [Inject]
        public INetBridge_Party srv;

        [Inject]
        public IItemInfoProvider ItemInfoProvider;

        [Inject]
        public ResourceProxy resource;

        [Inject]
        public PartyModuleInfo partyModuleInfo;

        [Inject]
        public ISkipProvider SkipMng;

        private TimeControl _wait_timer;

        public PartyState_Respawn(int userGid) : base(userGid)
        {
        }

        public virtual void skipTime()
        {
            startTransition("TIME_SKIP");
        }

        /// <summary>
        /// Needs the timer from beforeStart; resets its start to the possibly moved timestampState
        /// and activates it again.
        /// </summary>
        public override void restart()
        {
            base.restart();
            _wait_timer.startTimestamp = this.party.info.timestampState;
            _wait_timer.activate();
        }

        public override void init(IntStateMachine _state_machine)
        {
            base.init(_state_machine);
            addTransition("TIME_COMPLETE", new PartyStateTrans_TimeComplete());
            addTransition("TIME_SKIP", new PartyStateTrans_TimeSkip());
        }

        public override void beforeStart()
        {
            base.beforeStart();

            PartyOrderInfo order = this.party.info.previewOrder;
            order.view = partyModuleInfo.getViewModel(this.party.view_id);

            _wait_timer = new TimeControl(this.party.info.time,
                this.party.info.timestampState);
            injector.InjectInto(_wait_timer);
            _wait_timer.TIME_IS_OUT.add(onRespawn1IsOut);

            _wait_timer.activate();
        }

        public override void destroy()
        {
            if (_wait_timer != null)
            {
                _wait_timer.destroy();
            }

            _wait_timer = null;
            base.destroy();
        }

        /// <summary>
        /// Cost depends on the time still left and on skip_id, which PartyStateTrans_GetOrders
        /// stores.
        /// </summary>
        public virtual ItemPoint getSkipCost()
        {
            return SkipMng.GetSkipCost(leftTime(), this.party.info.skip_id);
        }

        private void onRespawn1IsOut()
        {
            _wait_timer.deactivate();
            startTransition("TIME_COMPLETE");
        }

        /// <summary>
        /// Returns 0 when no timer exists, e.g. after stop.
        /// </summary>
        public override int leftTime()
        {
            if (_wait_timer == null)
            {
                return 0;
            }

            return _wait_timer.leftTime;
        }

        public override void stop()
        {
            base.stop();
            if (_wait_timer != null)
            {
                _wait_timer.destroy();
            }

            _wait_timer = null;
        }
    }
}
