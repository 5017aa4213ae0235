/*
 * Keeps a selected tab index in sync with a TabsCustom view in both directions. Select stores the
 * index, pushes it to the view when enabled and by default dispatches OnSelected. A tab chosen in
 * the view reaches tabSelected, which stores it and dispatches. An index set while disabled is
 * applied to the view in enable through updateSelected. Whether a tab may be chosen is asked of
 * InteractiveSystem using this mediator's object key.
 */
using UIWidgets;
using Brirerix.gui.comp;
using Brirerix.gui.core;
using org.osflash.signals;
using Mivotix.Di;
using UnityEngine;
using UnityEngine.Events;
using SimpleSignal = org.osflash.signals.Signal;

namespace Brirerix.gui.controls
{
    public class UiTabs<TTab, TButton> : UiMediator<int, TabsCustom<TTab, TButton>> 
        where TTab : UIWidgets.Tab 
        where TButton : GameButton
    {
        /// <summary>
        /// Stays -1 until init copies the view's selected index.
        /// </summary>
        private int _selected = -1;
        
        /// <summary>
        /// The setter only stores the value; unlike Select, it neither updates the view nor
        /// dispatches.
        /// </summary>
        public int Selected { get { return this._selected; } set { this._selected = value; } }

        private SimpleSignal _onSelected;
        public SimpleSignal OnSelected
        {
            get
            {
                if (_onSelected == null)
                    _onSelected = new SimpleSignal();
                return _onSelected;
            }
        }

        [Inject]
        public UIInteractiveSystem InteractiveSystem;

        public override void Destroy(bool destroyGameObject = true)
        {
            if (_onSelected != null)
                this._onSelected.removeAll();
            _onSelected = null;
            base.Destroy(destroyGameObject);
        }

        protected override void init()
        {
            base.init();
            foreach (TTab tab in View.TabObjects)
            {
                tab.TabObject = null;
            }
            View.CanSelectedDelegate = getItemSelfInteractive;
            this._selected = View.SelectedTabIndex;
        }

        private bool getItemSelfInteractive(int index)
        {
            // The index is ignored, so all tabs share one answer for this mediator.
            return InteractiveSystem.IsInteractive(this.GetObjectKey());
        }

        public void Select(int index, bool needDispatch = true)
        {
            if (this._selected == index)
                return ;
            _selected = index;
            if (State == UiMediatorState.Enabled)
            {
                updateSelected();
            }
            if (needDispatch)
            {
                this.dispatch();
            }
        }


        private void updateSelected()
        {
            if (this.State != UiMediatorState.Enabled)
                return ;
            if (_selected == View.SelectedTabIndex)
                return ;
            // _selected must be a valid index into TabObjects whenever it differs from the view's
            // index.
            View.SelectTab(View.TabObjects[_selected]);
        }

        protected override void enable()
        {
            base.enable();
            View.OnTabSelect.AddListener(this.tabSelected);
            this.updateSelected();
        }

        private void tabSelected(int selectedIndex)
        {
            // Clicks on the already-selected index are ignored, so OnSelected fires only on a
            // change.
            if (this._selected == selectedIndex)
            {
                return;
            }

            this._selected = selectedIndex;

            this.dispatch();
        }

        protected override void disable()
        {
            View.OnTabSelect.RemoveListener(this.tabSelected);
            base.disable();
        }

        private void dispatch()
        {
            if (this._onSelected != null)
            {
                this._onSelected.dispatch();
            }
        }
    }
}
