/*
 * Generic list mediator over an IListComponent view. dataChanged copies the observable data into
 * the view. SetData on a renderer GameObject builds, injects and initializes an item mediator
 * through RendererBuilder once per GameObject, then only refreshes its Data. Selection, click and
 * press events from the view go through UIInteractiveSystem using the item mediator's object key,
 * then are re-sent on lazily created signals. Click and press signals subscribe to the view in
 * init or on first read after init. Destroy unsubscribes them and clears their listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Glib.utils;
using Brirerix.gui.comp.list;
using Brirerix.gui.comp.selectable;
using Brirerix.gui.controls.items;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.items;
using org.osflash.signals;
using UIWidgets;
using UnityEngine;
using UnityEngine.EventSystems;
using Mivotix.Di;

namespace Brirerix.gui.controls.lists
{
    [Obsolete]
    public class UiUiList<TElementData, TListView> : UiMediatorComposite<ObservableList<TElementData>, TListView>,
        IUIList
        where TListView : MonoBehaviour, IListComponent
    {
        [Inject] public UIInteractiveSystem UIInteractive;


        /// <summary>
        /// Keyed by renderer GameObject. Entries are added by SetData through Register.
        /// </summary>
        private readonly Dictionary<GameObject, UiMediator<TElementData>> viewedMediators =
            new Dictionary<GameObject, UiMediator<TElementData>>();


        /// <summary>
        /// Used only when SetData meets a GameObject that has no mediator yet. With no builder set,
        /// such rows get no mediator.
        /// </summary>
        public IUIBuilder<TElementData> RendererBuilder;


        public UiUiList()
        {
        }
        

        public int SelectedIndex
        {
            get { return View.SelectedIndex; }
        }


        #region OnSelect


        /// <summary>
        /// Created on first read of OnSelect. The view subscription itself is made in init
        /// regardless.
        /// </summary>
        private Signal<int> _onSelect;

        /// <summary>
        /// params:
        /// - selected index
        /// </summary>
        public Signal<int> OnSelect
        {
            get
            {
                if (_onSelect == null)
                {
                    _onSelect = new Signal<int>();
                }

                return _onSelect;
            }
        }


        private void viewOnSelected(int index)
        {
            // Selection is dropped when the item's mediator is not interactive. GetViewed returns
            // null for a negative index or an unbound renderer, and such a selection is passed on.
            var viewed = GetViewed(index);
            if (viewed != null && !UIInteractive.IsInteractive(viewed.GetObjectKey()))
            {
                return;
            }

            // Visual selection is updated before listeners hear about the new index.
            onItemSelect(index);

            if (_onSelect == null)
            {
            }
            else
            {
                _onSelect.dispatch(index);
            }
        }


        /// <summary>
        /// Only the chosen index ends up Selected. Renderers whose mediator is not ISelectable
        /// are skipped.
        /// </summary>
        private void onItemSelect(int index)
        {
            // Walks every data index and asks the view for its renderer. Indexes without a
            // rendered, registered mediator are skipped.
            for (int i = 0; i < View.DataSource.Count; i++)
            {
                var selectable = GetViewed(View.GetRenderer(i)) as ISelectable;
                if (selectable != null)
                {
                    selectable.Selected = i == index;
                }
                else
                {
                    continue;
                }
            }
        }

        #endregion


        #region OnItemClicked

        /// <summary>
        /// Stays null until OnItemClicked is read, so no click handler is attached to the view for
        /// lists nobody listens to.
        /// </summary>
        private Signal<int> _onItemClicked;

        /// <summary>
        /// Send signal with clicked item index
        /// </summary>
        public Signal<int> OnItemClicked
        {
            get
            {
                if (_onItemClicked == null)
                {
                    _onItemClicked = new Signal<int>();

                    // If read before init, nothing is attached here; init attaches instead because
                    // it sees the signal already created. This branch runs only on first creation,
                    // so the handler is attached once.
                    if (IsInited)
                    {
                        View.OnItemClickSignal.add(viewOnItemClicked);
                    }
                }

                return _onItemClicked;
            }
        }


        private void viewOnItemClicked(int index)
        {
            if (!UIInteractive.IsInteractive(GetViewed(index).GetObjectKey()))
            {
                return;
            }

            _onItemClicked.dispatch(index);
        }

        #endregion


        #region OnItemDown

        private Signal<int, Transform, PointerEventData> _onItemDownSignal;

        /// <summary>
        /// params:
        /// - pressed item index
        /// - pressed item transform
        /// PointerEventData
        /// </summary>
        public Signal<int, Transform, PointerEventData> OnItemDownSignal
        {
            get
            {
                if (_onItemDownSignal == null)
                {
                    _onItemDownSignal = new Signal<int, Transform, PointerEventData>();

                    // Same deferred subscription rule as OnItemClicked.
                    if (IsInited)
                    {
                        View.OnItemDownSignal.add(viewOnItemDowned);
                    }
                }

                return _onItemDownSignal;
            }
        }


        private void viewOnItemDowned(int index, Transform transform, PointerEventData pointerEventData)
        {
            if (!UIInteractive.IsInteractive(GetViewed(index).GetObjectKey()))
            {
                return;
            }

            _onItemDownSignal.dispatch(index, transform, pointerEventData);
        }

        #endregion


        protected override void init()
        {
            base.init();

            View.Control = this;

            View.OnSelectSignal.add(viewOnSelected);

            // The view consults this before selecting a row. Rows with no mediator count as
            // selectable.
            View.CanSelectedDelegate = getItemSelfInteractive;

            if (_onItemClicked != null)
            {
                View.OnItemClickSignal.add(viewOnItemClicked);
            }

            if (_onItemDownSignal != null)
            {
                View.OnItemDownSignal.add(viewOnItemDowned);
            }
        }


        private bool getItemSelfInteractive(int index)
        {
            var viewed = GetViewed(index);
            return viewed == null || UIInteractive.IsInteractive(viewed.GetObjectKey());
        }


        public override void Destroy(bool destroyGameObject = true)
        {
            // Each handler is detached from the view before its listeners are cleared. The field
            // is nulled so a later read would create a fresh signal.
            if (_onItemDownSignal != null)
            {
                if (View != null)
                {
                    View.OnItemDownSignal.remove(viewOnItemDowned);
                }

                _onItemDownSignal.removeAll();
                _onItemDownSignal = null;
            }

            if (_onItemClicked != null)
            {
                if (View != null)
                {
                    View.OnItemClickSignal.remove(viewOnItemClicked);
                }

                _onItemClicked.removeAll();
                _onItemClicked = null;
            }

            if (View != null)
            {
                View.OnSelectSignal.remove(viewOnSelected);
            }

            if (_onSelect != null)
            {
                _onSelect.removeAll();
                _onSelect = null;
            }


            base.Destroy(destroyGameObject);
        }


        public override void dataChanged()
        {
            base.dataChanged();

            // The view gets a list of objects built from Data. Null data gives the view an empty
            // list rather than null.
            View.DataSource = Data != null
                ? Data.Cast<object>().ToObservableList()
                : new ObservableList<object>();
        }


        /// <summary>
        /// collection of mediators
        /// </summary>
        public void SetData(GameObject item, object data)
        {
            var mediator = GetViewed(item);
            if (mediator != null)
            {
                // The data is cast to TElementData, so a value of another type throws
                // InvalidCastException.
                mediator.Data = (TElementData) data;
            }
            else if (RendererBuilder != null)
            {
                // A new mediator is injected, initialized on the renderer GameObject and
                // registered as a child before its Data is set.
                mediator = RendererBuilder.Build((TElementData) data);
                injector.InjectInto(mediator);
                mediator.Initialize(item, null);
                Register(item, mediator);
                mediator.Data = (TElementData) data;
            }
        }


        private void Register(GameObject index, UiMediator<TElementData> control)
        {
            // Dictionary.Add throws on a duplicate key. SetData reaches it only for a GameObject
            // with no mediator registered.
            viewedMediators.Add(index, control);
            AddChild(control);
        }


        private void Unregister(GameObject index)
        {
            RemoveChild(viewedMediators.Get(index));
            viewedMediators.Remove(index);
        }


        public UiMediator<TElementData> GetViewed(int index)
        {
            // Negative indexes return null without asking the view for a renderer.
            if (index < 0)
            {
                return null;
            }

            var comp = View.GetRenderer(index);
            return GetViewed(comp);
        }


        public UiMediator<TElementData> GetViewed(GameObject comp)
        {
            return comp != null ? viewedMediators.Get(comp) : null;
        }


        public void Select(int index)
        {
            // Any negative index clears the selection instead of selecting.
            if (index < 0)
            {
                View.Deselect();
            }
            else
            {
                View.Select(index);
            }
        }
    }
}
