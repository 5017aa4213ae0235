/*
 * Drives TickDispatcher ticks from an update signal: Start subscribes onUpdate so each dispatch
 * calls Tick, and Stop or Destroy unsubscribes. With no UpdateSignal assigned, Start and Stop do
 * nothing.
 */
using org.osflash.signals;
using Brirerix.Glib.glib.src.utils;
using UnityEngine;

namespace Brirerix.Glib.utils
{
    public class AppTickDispatcher : TickDispatcher
    {
        public Signal UpdateSignal;
        
        private void onUpdate()
        {
            Tick();
        }

        public void Destroy()
        {
            Stop();
        }

        public override void Start()
        {

            if (UpdateSignal != null)
                UpdateSignal.add(onUpdate);
        }

        public override void Stop()
        {
            if (UpdateSignal != null)
                UpdateSignal.remove(onUpdate);
        }
    }
};
