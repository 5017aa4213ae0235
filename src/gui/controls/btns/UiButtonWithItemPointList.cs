/*
 * A button with a text label and a list of item points, drawn through a child list mediator. The
 * non-generic class fixes the model and view types. The generic class does the work and accepts
 * derived models and views. One observable list is kept for the mediator's whole lifetime and
 * refilled on each data change.
 */
using System.Collections.Generic;
using Brirerix.gui.comp;
using Brirerix.gui.comp.list;
using Brirerix.gui.controls.lists;
using Brirerix.items;
using Brirerix.model.proxy.localizeText;
using UIWidgets;

namespace Brirerix.gui.controls.btns
{
    public class UiButtonWithItemPointList: UiButtonWithItemPointList<UiButtonWithItemPointList.Model, CompButtonWithItemPointList>
    {
        public class Model
        {
            public TextData Text;

            public List<ItemPoint> Items;
        }
    }

    public class UiButtonWithItemPointList<TData, TView> : UiMediatorComposite<TData, TView> 
        where TData: UiButtonWithItemPointList.Model
        where TView : CompButtonWithItemPointList
    {
        private UiUiListItemPoint<CompSimpleList> _itemsUiUiList;

        private ObservableList<ItemPoint> _observableList;

        protected override void init()
        {
            base.init();

            _itemsUiUiList = injector.InstantiateUnmapped<UiUiListItemPoint<CompSimpleList>>();
            // The list mediator is bound to the view's Cost element before being added as a child.
            _itemsUiUiList.InitializeTyped(View.Cost);

            AddChild(_itemsUiUiList);
            
            _observableList = new ObservableList<ItemPoint>();
        }

        public GameButton Button => View.Btn;

        public override void dataChanged()
        {
            base.dataChanged();

            // Null data leaves the previous text and items on screen.
            if (Data == null)
            {
                return;
            }
			
            View.Txt.Data = Data.Text;

            // The list is cleared and refilled in place rather than replaced, so the child list
            // keeps the same instance.
            _observableList.Clear();

            // Null Items gives an empty list rather than an error.
            if (Data.Items != null)
            {
                _observableList.AddRange(Data.Items);
            }

            _itemsUiUiList.Data = _observableList;
        }
    }
}
