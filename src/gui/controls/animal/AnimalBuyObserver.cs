/*
 * Shared hub between a buy slot and its normal and accept sub-views, holding lazily created
 * signals for starting, cancelling and confirming a purchase. Each getter creates its signal on
 * the first request. Each dispatch does nothing until that signal has been requested, so listeners
 * must subscribe through the getters first. Destroy drops all listeners and signals, and a later
 * getter call creates fresh ones.
 */
using org.osflash.signals;


namespace Brirerix.gui.controls.animal
{
    class AnimalBuyObserver
    {
        Signal _startBuy;
        Signal _cancelBuy;
        Signal _confirmBuy;

        public void StartBuyDispatch()
        {
            if (_startBuy != null) _startBuy.dispatch();
        }
        public void CancelBuyDispatch()
        {
            if (_cancelBuy != null) _cancelBuy.dispatch();
        }
        public Signal GetStartBuySgn()
        {
            if (_startBuy == null) _startBuy = new Signal();
            return _startBuy;
        }
        public Signal GetCancelBuySgn()
        {
            if (_cancelBuy == null) _cancelBuy = new Signal();
            return _cancelBuy;
        }
        public Signal GetConfirmBuySgn()
        {
            if (_confirmBuy == null) _confirmBuy = new Signal();
            return _confirmBuy;
        }
        public void Destroy()
        {
            if (_startBuy != null) _startBuy.removeAll();
            _startBuy = null;
            if (_confirmBuy != null) _confirmBuy.removeAll();
            _confirmBuy = null;
            if (_cancelBuy != null) _cancelBuy.removeAll();
            _cancelBuy = null;
        }

        public void ConfirmBuyDispatch()
        {
            if (_confirmBuy != null) _confirmBuy.dispatch();
        }
    }
}
