/*
 * Reorders open root windows on screen. After an open or close it collects the really opened data
 * and sorts them by layer index, then by open order. It then moves each mediator's object to the
 * end of its parent in that order, so later entries draw on top. Between the depth-sort start and
 * end signals it tracks the topmost modal's layer and reports it with that modal's sibling index.
 * If a mediator is not yet inited, sorting waits for its Inited signal.
 */
using System;
using System.Collections.Generic;


using Brirerix.controller.utils;
using Brirerix.gui.controls;

namespace Brirerix.gui.core
{
    public abstract class CmdRootUISort : CmdRootUIBase
    {
        /// <summary>
        /// Scratch list shared by every instance and cleared before each use.
        /// </summary>
        static readonly List<UIRootData> TmpRootDataList    = new List<UIRootData>(32);
        [Mivotix.Di.Inject]
        public GuiSignals GuiSignals;
        [Mivotix.Di.Inject]
        public UILayerManager UILayerManager;

        private UiRootDataComparator _comparator;
        protected CmdRootUISort() : base()
        {
            
        }
 

        protected void UpdateSortOrderOnOpen(IUiRootMediator mediator)
        {
            if(!mediator.IsInited)
            {
                // addOnce makes the sort run a single time when initialization finishes.
                mediator.Inited.addOnce(UpdateUiOrder);
            }
            else
            {
                UpdateUiOrder();
            }
        }

        protected void UpdateSortOrderOnClose(IUiRootMediator mediator)
        {
            // Skipped for a null or not-yet-inited mediator.
            if (mediator != null && mediator.IsInited)
            {
                UpdateUiOrder();
            }
        }

        private void UpdateUiOrder()
        {
            
            TmpRootDataList.Clear();
            List<UIRootData> openedDatas = UIRootMngProxy.GetRealOpenedDatas(TmpRootDataList);
            if (openedDatas.Count == 0)
            {
                return;
            }
            
            // Created on first use because UILayerManager is injected after the constructor runs.
            if (_comparator == null)
            {
                _comparator = new UiRootDataComparator(UILayerManager);
            }
          
            openedDatas.Sort(_comparator);
                
            GuiSignals.DepthSortStart.dispatch();
            
            LayerData bestModalLayer        = null;
            IUiRootMediator bestModal        = null;

            foreach (UIRootData data in openedDatas)
            {
                IUiRootMediator mediator    = UIRootMngProxy.GetMediator(data.UniKey);
                // Mediators with no object or no parent are skipped and do not count toward modal
                // tracking.
                if(mediator == null || mediator.gameObject == null || mediator.gameObject.transform.parent == null)
                {
                    continue;
                }
                
                // Setting the sibling index to childCount moves the object to last place. Done in
                // ascending order, the last list element ends up last and renders on top.
                mediator.gameObject.transform.SetSiblingIndex(mediator.gameObject.transform.parent.childCount);

                if (data.IsModal)
                {
                    LayerData modalLayerData    = UILayerManager.GetLayer(data.Parent);
                    if (modalLayerData == null)
                    {
                        continue;
                    }

                    // The >= test lets a later modal in the same layer win, so with sorted input
                    // the result is the topmost modal in the highest layer.
                    if (bestModalLayer == null || modalLayerData.index >= bestModalLayer.index)
                    {
                        bestModalLayer  = modalLayerData;
                        bestModal       = mediator;
                    }
                }
            }
            // With no modal found, the index falls back to 0 and bestModalLayer stays null.
            int idx = (bestModal != null) ? bestModal.gameObject.transform.GetSiblingIndex() : -1;
            if (idx < 0)
            {
                idx = 0;
            }
            
            GuiSignals.DepthSortEnd.dispatch(bestModalLayer, idx);
        }

        private class UiRootDataComparator : IComparer<UIRootData>
        {
            private readonly UILayerManager _layerManager;
            public UiRootDataComparator(UILayerManager layerManager)
            {
                _layerManager   = layerManager;
            }
            public int Compare(UIRootData a, UIRootData b)
            {
                // With no layer manager every comparison returns 1, so the resulting order is not
                // defined by the data.
                if (_layerManager == null)
                {
                    return 1;
                }
                if (a == null || b == null)
                {
                    throw new ArgumentException("UiRootDataComparator.Compare => UIRootData argument is null");
                }
                
                LayerData layerA    = _layerManager.GetLayer(a.Parent);
                LayerData layerB    = _layerManager.GetLayer(b.Parent);
                
                // Data on an unknown layer gets -1 and sorts below every known layer.
                int layerIndexA     = (layerA != null)? layerA.index : -1;
                int layerIndexB     = (layerB != null)? layerB.index : -1;

				if (layerIndexA != layerIndexB) {
					// Subtraction gives ascending order: layer 2 against layer 5 yields -3, so
					// layer 2 sorts first. With equal layers, open index 4 comes before 7.
					return layerIndexA - layerIndexB;
				} else {
					return a.OpenIndex - b.OpenIndex;
				}

            }
        }
    }
}
