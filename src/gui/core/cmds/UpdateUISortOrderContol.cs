/*
 * Reorders the GameObjects of opened, non-hidden root screens so they stack by layer index and
 * then by open order, and reports the topmost modal screen. A sort runs once the mediator finishes
 * initialising when opening, or at once for an inited mediator. Each sort is bracketed by
 * DepthSortStart and DepthSortEnd signals, the latter carrying the modal's layer and sibling
 * index.
 */
using System;
using System.Collections.Generic;
using Brirerix.gui.controls;
using Mivotix.Di;

namespace Brirerix.gui.core.cmds
{
	public class UpdateUISortOrderContol
	{
		#region Inject

		[Inject]
		public GuiSignals GuiSignals;

		[Inject]
		public UILayerManager UILayerManager;

		[Inject]
		public UIRootMngProxy UIRootMngProxy;

		#endregion

		public void UpdateSortOrder(IUiRootMediator mediator, bool byOpen)
		{
			// When opening, the mediator may not be inited yet, so the sort waits for its Inited
			// signal. Otherwise a null or uninited mediator triggers no sort.
			if (byOpen)
			{
				mediator.Inited.addOnce(UpdateUiOrder);
			}
			else
			{
				if (mediator != null && mediator.IsInited)
				{
					UpdateUiOrder();
				}
			}
		}

		/// <summary>
		/// Scratch list cleared on every sort to avoid allocating; being static, it is shared by
		/// all instances.
		/// </summary>
		private static readonly List<UIRootData> TmpRootDataList = new List<UIRootData>(32);
		private UiRootDataComparator _comparator;
		
		private void UpdateUiOrder()
		{
			TmpRootDataList.Clear();
			var uiRootDatas = UIRootMngProxy.GetRealOpenedDatas(TmpRootDataList);
			if (uiRootDatas.Count == 0)
			{
				return;
			}

			if (_comparator == null)
			{
				_comparator = new UiRootDataComparator(UILayerManager);
			}
			uiRootDatas.Sort(_comparator);
			GuiSignals.DepthSortStart.dispatch();
			LayerData lastModalLayerData = null;
			IUiRootMediator lastMediator = null;
			foreach (var uiRootData in uiRootDatas)
			{
				var mediator = UIRootMngProxy.GetMediator(uiRootData.UniKey);
				if (mediator == null || mediator.gameObject == null || mediator.gameObject.transform.parent == null)
				{
					continue;
				}
				// Setting the sibling index to childCount moves the object to the end of its
				// parent's children. Processing in ascending order therefore leaves the last
				// processed screen on top within each parent.
				mediator.gameObject.transform.SetSiblingIndex(mediator.gameObject.transform.parent.childCount);
				if (!uiRootData.IsModal)
				{
					continue;
				}

				var layerData = UILayerManager.GetLayer(uiRootData.Parent);
				if (layerData == null)
				{
					continue;
				}
				
				// Using >= lets a later modal in the same or a higher layer replace an earlier
				// one, so the last modal in sort order wins.
				if (lastModalLayerData == null || layerData.index >= lastModalLayerData.index)
				{
					lastModalLayerData = layerData;
					lastMediator = mediator;
				}
			}
			
			// With no modal screen, the signal carries a null layer and index 0.
			var index = lastMediator != null ? lastMediator.gameObject.transform.GetSiblingIndex() : -1;
			if (index < 0)
			{
				index = 0;
			}
			GuiSignals.DepthSortEnd.dispatch(lastModalLayerData, index);
		}

		private class UiRootDataComparator : IComparer<UIRootData>
		{
			private readonly UILayerManager _layerManager;

			public UiRootDataComparator(UILayerManager layerManager)
			{
				_layerManager = layerManager;
			}

			/// <summary>
			/// Orders ascending by the layer index of Parent, with an unknown layer counting as -1,
			/// then by OpenIndex. Example: layer indices 1 and 2 give -1, so the layer-1 screen is
			/// moved to the end first and ends up below.
			/// </summary>
			public int Compare(UIRootData a, UIRootData b)
			{
				if (_layerManager == null)
				{
					return 1;
				}

				if (a == null || b == null)
				{
					throw new ArgumentException("UiRootDataComparator.Compare => UIRootData argument is null");
				}
				
				var layerDataA = _layerManager.GetLayer(a.Parent);
				var layerDataB = _layerManager.GetLayer(b.Parent);
				var indexA = layerDataA != null ? layerDataA.index : -1;
				var indexB = layerDataB != null ? layerDataB.index : -1;
				if (indexA != indexB)
				{
					return indexA - indexB;
				}

				return a.OpenIndex - b.OpenIndex;
			}
		}
	}
}
