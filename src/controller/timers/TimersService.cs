/*
 * On each global tick, completes started timers whose remaining time from TimersProvider is zero
 * or less. Completing sets IsStarted false and IsComplete true, then dispatches TimerCompleted
 * with the uid. Activate subscribes to the tick and also runs one pass at once, so timers already
 * due complete without waiting for the first tick.
 */
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.model.proxy.timers;
using Brirerix.utils;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.controller.timers
{
    public class TimersService
    {
        public void Activate()
        {
            GlobalTimer.onTick.add(onTick);
            onTick();
        }

        private void onTick()
        {
            foreach (TimerModel timer in TimersProxy.TimerModels.Values)
            {
                if (timer.IsStarted && !timer.IsComplete)
                {
                    int remain = TimersProvider.GetTimeRemain(timer);
                    if (remain <= 0)
                    {
                        // Due timers are collected first and completed after the loop, so
                        // TimerCompleted listeners that change TimerModels do not modify the
                        // dictionary while it is being enumerated.
                        _toComplete.Add(timer);
                    }
                }
            }

            while (_toComplete.Count > 0)
            {
                TimerModel timer = _toComplete[0];
                _toComplete.RemoveAt(0);
                complete(timer);
            }
        }

        private void complete(TimerModel timer)
        {
            timer.IsStarted = false;
            timer.IsComplete = true;
            TimerSignals.TimerCompleted.dispatch(timer.Uid);
        }

        [Inject]
        public IGlobalTimer GlobalTimer;

        [Inject]
        public TimerSignals TimerSignals;

        [Inject]
        public TimersProxy TimersProxy;

        [Inject]
        public TimersProvider TimersProvider;

        private List<TimerModel> _toComplete = new List<TimerModel>();
    }
}
