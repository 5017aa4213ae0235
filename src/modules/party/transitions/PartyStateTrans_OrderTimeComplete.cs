/*
 * Ends an order whose wait timer ran out. start locks the module and waits until every type-1
 * label whose state is 1 has changed, then runs ComParty_ActualOrder. Its "complete" result either
 * pushes timestampState forward and re-enters the current state, or stores awards, adds the time
 * spent to timestampState, dispatches TIME_IN_OUT and moves to the state the command reports.
 */
using System.Collections.Generic;
using Brirerix.modules.labels;
using Brirerix.modules.labels.data;
using Brirerix.modules.party.com;
using Brirerix.modules.party.states;
using Brirerix.net;
using Mivotix.Di;

namespace Brirerix.modules.party.transitions
{
    public class PartyStateTrans_OrderTimeComplete : UserPartyStateTrans_Base
    {
        [Inject]
        public IServerTime timer;

        [Inject]
        public LabelsMng labelsMng;

        [Inject]
        public IInjector injector;

        private ComParty_ActualOrder _com;

        private List<LabelStateInfoListener> _waitLabels = new List<LabelStateInfoListener>();

        public override void start()
        {
            base.start();
            this.party.lockModule(false);
            // Drops listeners left over from an earlier start so a second run does not count old
            // labels.
            if (_waitLabels.Count > 0)
            {
                foreach (LabelStateInfoListener listener in _waitLabels)
                {
                    if (listener == null)
                    {
                        continue;
                    }

                    listener.dipose();
                }

                _waitLabels.Clear();
            }

            List<LabelStateInfo_Base> labelsInfo = labelsMng.getLabels_byType(1);
            foreach (LabelStateInfo_Base labelStateInfo in labelsInfo)
            {
                // Each matching label gets its own listener; its first state change removes it
                // from _waitLabels.
                if (labelStateInfo.state == 1)
                {
                    LabelStateInfoListener newListener = new LabelStateInfoListener(labelStateInfo);
                    newListener.stateSgn.addOnce(_updateLabelStateInfo);
                    _waitLabels.Add(newListener);
                }
            }

            // Nothing to wait for, so the status check runs at once.
            if (_waitLabels.Count == 0)
            {
                _actualTime();
            }
        }

        private void _actualTime()
        {
            // Resets a command still pending from an earlier call before replacing it.
            if (_com != null)
            {
                _com.reset();
            }

            _com = injector.GetInstance<ComParty_ActualOrder>();
            _com.Out.addOnce(this._onActualComplete);
            _com.execute();
        }

        /// <summary>
        /// The module is unlocked for every key, but the state only changes when the key is
        /// "complete".
        /// </summary>
        private void _onActualComplete(string key)
        {
            this.party.unlockModule();
            if (key == "complete")
            {
                // Time remains: e.g. timestampState 1000 and leftTime 30 give 1030, and the same
                // state is entered again.
                if (_com.leftTime > 0)
                {
                    this.party.info.timestampState += _com.leftTime;
                    changeState(current_state.state);
                }
                else
                {
                    this.party.info.awards = _com.awards;
                    // Needs the current state to be PartyState_InOrder; the time already spent is
                    // added to the timestamp.
                    this.party.info.timestampState += (this.party.state_machine.currentState as PartyState_InOrder)
                        .executeTime();
                    this.party.TIME_IN_OUT.dispatch();
                    changeState(_com.state);
                }
            }

            _com = null;
        }

        /// <summary>
        /// Turns a label's parameterless state signal into one that carries this listener, so the
        /// transition can tell which label fired.
        /// </summary>
        private class LabelStateInfoListener
        {
            private readonly LabelStateInfo_Base _labelStateInfo;

            public LabelStateInfoListener(LabelStateInfo_Base labelStateInfo)
            {
                _labelStateInfo = labelStateInfo;
                _labelStateInfo.stateSgn.addOnce(onEvent);
            }

            public org.osflash.signals.Signal<LabelStateInfoListener> stateSgn { get; }
                = new org.osflash.signals.Signal<LabelStateInfoListener>();

            private void onEvent()
            {
                stateSgn.dispatch(this);
            }

            public void dipose()
            {
                stateSgn.removeAll();
                _labelStateInfo.stateSgn.remove(onEvent);
            }
        }

        /// <summary>
        /// Remove returning false means the listener was already cleared, so a late signal does not
        /// trigger a second check.
        /// </summary>
        private void _updateLabelStateInfo(LabelStateInfoListener listener)
        {
            if (_waitLabels.Remove(listener))
            {
                if (_waitLabels.Count == 0)
                {
                    _actualTime();
                }
            }
        }

        public override void destroy()
        {
            if (_waitLabels != null)
            {
                foreach (LabelStateInfoListener listener in _waitLabels)
                {
                    listener.dipose();
                }

                _waitLabels.Clear();
            }

            if (_com != null)
            {
                _com.reset();
            }

            _com = null;
            base.destroy();
        }
    }
}
