/*
 * Turns per-frame update dispatches into ticks spaced by a random delay: each AppSignals.Update
 * dispatch adds Time.deltaTime to an accumulator, and once it reaches the current delay the
 * accumulator is reset, a new delay is drawn and Tick runs. AppSignals must be assigned before
 * Start.
 */
using Brirerix.app;
using Brirerix.Glib.glib.src.utils;
using UnityEngine;

namespace Brirerix.Glib.utils
{
    public class AppTickDispatcherTimeEmulation : TickDispatcher
    {
        private const float MIN = 1;
        private const float MAX = 5;
        
        public AppSignals AppSignals;
        
        private float _delay;
        private float _deltaTime;
        private void onUpdate()
        {
            _deltaTime += Time.deltaTime;

            if (_deltaTime >= _delay)
            {
                // Time past the delay is dropped, not carried into the next interval.
                _deltaTime = 0f;
                updateDelay();
                
                Tick();
            }
        }

        private void updateDelay()
        {
            _delay = Mat.RandomInt(1000, 5000) / 1000;
        }

        public override void Start()
        {
            updateDelay();
            
            AppSignals.Update.add(onUpdate);
        }
        
        public override void Stop()
        {
            AppSignals.Update.remove(onUpdate);
        }
    }
};
