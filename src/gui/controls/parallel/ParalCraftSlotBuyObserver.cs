using org.osflash.signals;

namespace Brirerix.gui.controls.parallel
{
    /// <summary>
    /// Links the buy slot with its normal and confirm views. Signals are created on first
    /// subscribe, so dispatching before anyone subscribed does nothing.
    /// </summary>
    class ParalCraftSlotBuyObserver
    {
        Signal _startBuy;
        Signal _endBuy;

        public void StartBuyDispatch()
        {
            if (_startBuy != null) _startBuy.dispatch();
        }
        public void EndBuyDispatch()
        {
            if (_endBuy != null) _endBuy.dispatch();
        }
        public Signal GetStartBuySgn()
        {
            if (_startBuy == null) _startBuy = new Signal();
            return _startBuy;
        }
        public Signal GetEndBuySgn()
        {
            if (_endBuy == null) _endBuy = new Signal();
            return _endBuy;
        }
        /// <summary>
        /// Drops all listeners; a later Get call creates a fresh signal.
        /// </summary>
        public void Destroy()
        {
            if (_startBuy != null) _startBuy.removeAll();
            _startBuy = null;
            if (_endBuy != null) _endBuy.removeAll();
            _endBuy = null;
        }
    }
}
