/*
 * Mediator for a recycling list view that is driven by views holders. The view is handed the data
 * IList and a callback. Each time a holder is updated, the callback finds or creates an item
 * mediator for that holder's root GameObject and feeds it the data at the holder's item index.
 * Because mediators are cached per GameObject, a recycled row reuses its mediator and only gets
 * new data. Interactivity goes through UIInteractiveSystem under this mediator's object key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Com.TheFallenGames.OSA.Core;
using Glib.utils;
using Brirerix.gui.comp.list;
using Brirerix.gui.core;
using Brirerix.model.orders;
using Brirerix.unityExt;
using Mivotix.Di;

namespace Brirerix.gui.controls.lists
{
    public class UiListView<TElementData, TElementView, TView> : UiMediatorComposite<IList, TView>
        where TElementView : UnityEngine.Component
        where TView : UnityEngine.Component, IListViewComp
    {


        /// <summary>
        /// Factory for item mediators. It must be set before the view updates any row, or
        /// updateMediator throws.
        /// </summary>
        public Func<TElementView, UiMediator<TElementData, TElementView>> ItemMediatorBuilder;

        [Inject] public UIInteractiveSystem Interactable;

        /// <summary>
        /// One mediator per row GameObject, created lazily and kept for as long as this list lives.
        /// </summary>
        private Dictionary<UnityEngine.GameObject, UiMediator<TElementData, TElementView>> _mediators = new Dictionary<UnityEngine.GameObject, UiMediator<TElementData, TElementView>>();


        public UiListView()
        {
        }
        
        
        public bool ScrollEnabled
        {
            get { return View.ScrollEnabled; }
            set { View.ScrollEnabled = value; }
        }
        
        
        public void SetInteractive(bool v)
        {
            Interactable.SetInteractive(GetObjectKey(), v);
        }


        protected override void init()
        {
            base.init();

            View.IsInteractive = IsInteractive;
            // The view calls these delegates. IsInteractive reads the shared interactive state on
            // each call rather than caching it.
            View.UpdateItem = updateMediator;
        }


        private bool IsInteractive()
        {
            return Interactable.IsInteractive(GetObjectKey());
        }
        
        
        public override void dataChanged()
        {
            base.dataChanged();

            View.DataSource = Data;
        }


        private void updateMediator(AbstractViewsHolder viewsHolder)
        {
            // A recycled holder has the same root GameObject, so its cached mediator is found
            // again here.
            var mediator = _mediators.Get(viewsHolder.root.gameObject);
            // create mediator
            if (mediator == null)
            {
                if (ItemMediatorBuilder != null)
                {
                    var itemView = viewsHolder.root.gameObject.GetComponent<TElementView>();

                    // The row prefab must carry a TElementView component. Otherwise the list fails
                    // loudly with the GameObject's full path.
                    if (itemView == null)
                        throw new Exception(string.Format("{0} not found in {1}", typeof(TElementView), viewsHolder.root.gameObject.GetFullName()));

                    mediator = ItemMediatorBuilder.Invoke(itemView);
                    _mediators[viewsHolder.root.gameObject] = mediator;

                    // As a child, the item mediator is managed together with this composite.
                    AddChild(mediator);
                }
                else
                {
                    throw new Exception("CompOSAGrid::ItemMediatorBuilder is null");
                }
            }

            // set data to mediator
            mediator.AcceptData(View.DataSource[viewsHolder.ItemIndex]);
        }


        public UiMediator<TElementData, TElementView> GetMediator(int dataIndex)
        {
            // Only rows the view currently has a renderer for have a mediator. An index with no
            // renderer gives null.
            var go = View.GetRenderer(dataIndex);

            if (go != null)
                return _mediators.Get(go);

            return null;
        }


        public TElementData GetData(int index)
        {
            if (View == null || View.DataSource == null)
            {
                return default (TElementData);
            }
            
            // Out-of-range indexes give default. For example, with 4 items, both -1 and 4 give
            // default, and 3 gives the last item.
            if (index >= 0 && index < View.DataSource.Count) 
            { 
                return (TElementData)View.DataSource[index];
            }
            
            return default (TElementData);
        }
        
        
        public TElementData GetSelectedData()
        {
            var idx = View.Selection.SelectedIndex;
            return GetData(idx);
        }


        /// <summary>
        /// Returns -1 for a null slot, a missing view or missing data.
        /// </summary>
        public int DataIndexOf(OrderStateModel slot)
        {
            if (slot == null || View == null || View.DataSource == null)
            {
                return -1;
            }

            for (int i = 0; i < View.DataSource.Count; i++)
            {
                // Comparing object with a model reference uses reference equality, so only the
                // same instance matches, not an equal copy.
                if (View.DataSource[i] == slot)
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
