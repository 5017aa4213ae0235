/*
 * Timer events: Activated and Inited are promises for activation and init, and each int signal
 * carries the uid of the timer it concerns.
 */
using org.osflash.signals;

namespace Brirerix.controller.timers
{
    public class TimerSignals
    {
        public Promise Activated = new Promise();
        public Promise Inited = new Promise();
        public Signal<int> TimerAdded = new Signal<int>();
        public Signal<int> TimerStarted = new Signal<int>();
        public Signal<int> TimerCompleted = new Signal<int>();
        public Signal<int> TimerChanged = new Signal<int>();
        public Signal<int> TimerRemoved = new Signal<int>();
    }
}
