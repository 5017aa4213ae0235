/*
 * Holds the shop window's current tab index and state string and announces changes through two
 * signals. Each signal is created on the first read of its property; until then the setters change
 * values without notifying anyone. Assigning a value equal to the current one does nothing.
 */
using org.osflash.signals;

namespace Brirerix.gui.controls.shop {
    public class ShopWindowObserver {
        private int _currentTab;
        private Signal _stateChangeSgn;
        private Signal _tabChangeSgn;
        private string _currentState = "NAN";

        public void ChangeTab(int tabId) {
            if (tabId == _currentTab && _currentState == "GOODS") {
                return;
            }
            // The tab setter runs before the state setter, so tab listeners still see the old
            // state. Example: on tab 0 in state NAN, ChangeTab(0) changes only the state and fires
            // only the state signal.
            CurrentTab = tabId;
            CurrentState = "GOODS";
        }

        public string CurrentState {
            get { return _currentState; }
            set {
                if (_currentState == value) {
                    return;
                }
                _currentState = value;
                if (_stateChangeSgn != null) {
                    _stateChangeSgn.dispatch();
                }
            }
        }

        public int CurrentTab {
            get { return _currentTab; }
            set {
                if (_currentTab == value) {
                    return;
                }
                _currentTab = value;
                if (_tabChangeSgn != null) {
                    _tabChangeSgn.dispatch();
                }
            }
        }

        public Signal StateChangeSgn {
            get {
                if (_stateChangeSgn == null) {
                    _stateChangeSgn = new Signal();
                }
                return _stateChangeSgn;
            }
        }

        public Signal TabChangeSgn {
            get {
                if (_tabChangeSgn == null) {
                    _tabChangeSgn = new Signal();
                }
                return _tabChangeSgn;
            }
        }
    }
}
