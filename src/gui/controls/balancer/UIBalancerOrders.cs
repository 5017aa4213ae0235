/*
 * Shows the balancer's current order as a selectable list of slots, with a detail panel for the
 * selected slot. dataChanged rebuilds the slot models only while the balancer is InOrder and has
 * an order. It then selects the first slot still in order, or refreshes the panel if that slot is
 * already selected. Selection and click signals update the panel and show a fly message for
 * completed slots. Balancer signals for this gid trigger a full refresh or a refresh of the
 * selected slot. Every subscription made in enable is removed in disable.
 */
using Brirerix.gui.comp.balancer;
using Brirerix.gui.comp.list;
using Brirerix.gui.controls.lists;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.balancer;
using Brirerix.model.proxy.localizeText;
using Mivotix.Di;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

namespace Brirerix.gui.controls.balancer
{
	public class UIBalancerOrders : UiMediatorComposite<BalancerModel, CompBalancerOrders>
	{
		[Inject] public BalancerSignals BalancerSignals;
		[Inject] public controller.sound.ISoundCmds SoundCmds;
		[Inject] public UIBuilder UiBuilder;
		[Inject] public IUIRootManager UIRootManager;
		[Inject] public controller.FlyMessageCmds FlyMessageCmds;

		private UiListView<BalancerSlotViewModel, CompBalancerSlotRenderer, CompListDesign> _list;
		private UiBalancerSelectedInfo _selectedInfo;
		private UiSpine _hero;

		protected override void init()
		{
			base.init();
			_hero = UiBuilder.BuildSpine(View.HeroContainer, this);
			_list = UiBuilder.BuildDesignList<BalancerSlotViewModel, CompBalancerSlotRenderer, UiBalancerSlot>(View.ItemsList, this, gameObject.transform );
			_selectedInfo = UiBuilder.BuildTypedMediator<UiBalancerSelectedInfo, BalancerSlotViewModel, CompBalancerSelectedInfo>(View.SelectedInfo, this);

			View.TxtHead.SetTextLink("WindowBalancer.Head", "UI");
		}

		protected override void enable()
		{
			base.enable();

			if (_hero.Data == null)
			{
				_hero.Data = new UISpineData()
				{
					AssetLink = AssetLinkProxy.GetLink( AssetLinkKeys.UIGypsy),
					AnimationName = "idle"
				};
			}
			
			View.BtnClose.Click.add(onCloseClick);
			
			_list.View.Selection.OnSelectSignal.add(onItemSelected);
			_list.View.Selection.OnItemClickSignal.add(onItemClicked);
			BalancerSignals.StateChanged.add(onBalancerStateChanged);
			BalancerSignals.SlotStateChanged.add(onBalancerSlotStateChanged);

			// The panel is synced with whatever is selected when the window opens.
			updateSelectedIndexInfo(_list.View.Selection.SelectedIndex);
			
			SoundCmds.Play("esmeralda_open");
		}


		protected override void disable()
		{
			View.BtnClose.Click.remove(onCloseClick);
			_list.View.Selection.OnSelectSignal.remove(onItemSelected);
			_list.View.Selection.OnItemClickSignal.remove(onItemClicked);
			BalancerSignals.StateChanged.remove(onBalancerStateChanged);
			BalancerSignals.SlotStateChanged.remove(onBalancerSlotStateChanged);
			base.disable();
		}	
		
		private void onCloseClick(PointerEventData pointerEventData)
		{
			UIRootManager.Close("BalancerWindow");
		}

		private void onBalancerSlotStateChanged(int gid, int slotIndex)
		{
			if (gid == Data.Gid)
			{
				// Only the slot shown in the panel is refreshed, which needs _selectedInfo.Data to
				// be set already.
				if (slotIndex == _selectedInfo.Data.slotIndex)
				{
					updateSelectedIndexInfo(slotIndex);
				}
			}
		}

		private void onBalancerStateChanged(int gid)
		{
			if (gid == Data.Gid)
			{
				dataChanged();
			}
		}
		
		private void onItemSelected(int index)
		{
			if (index >= 0 && index < _list.Data.Count)
			{
				SoundCmds.Play("esmeralda_basket_click");
				updateSelectedIndexInfo(index);
				FlyMessageByClick(index);
			}
		}

		/// <summary>
		/// A click shows the fly message only for the slot that is already selected.
		/// </summary>
		private void onItemClicked(int index)
		{
			if (index >= 0 && index < _list.Data.Count)
			{
				if (_list.View.Selection.SelectedIndex == index)
				{
					FlyMessageByClick(index);
				}
			}
		}

		private void FlyMessageByClick(int slotIndex)
		{
			BalancerSlotViewModel viewModel = GetViewModel(slotIndex);
			if (viewModel?.BalancerSlot != null)
			{
				// Only completed slots produce the "already loaded" message, placed at the slot
				// rect stored by updateSelectedIndexInfo.
				if (viewModel.BalancerSlot.IsComplete)
				{
					TextData textData = new TextData();
					textData.TextLink = "WindowBalancer.FlyMessage.SlotAlreadyLoaded";
					FlyMessageCmds.FlyMessage(textData, viewModel.SlotRect);
				}
			}
		}

		private void updateSelectedIndexInfo(int slotIndex)
		{
			BalancerSlotViewModel viewModel = GetViewModel(slotIndex);
			if (viewModel == null)
			{
				return;
			}

			// The rect comes from the renderer at the list's current selection and is stored on
			// the view model, where FlyMessageByClick later reads it.
			var renderer = _list.View.GetRenderer(_list.View.Selection.SelectedIndex);
			viewModel.SlotRect = renderer != null ? renderer.transform as RectTransform : null;

			_selectedInfo.Data = viewModel;
		}

		/// <summary>
		/// Returns null while the list has no data; otherwise returns the list's entry for the
		/// index.
		/// </summary>
		private BalancerSlotViewModel GetViewModel(int slotIndex)
		{
			if (_list.Data == null)
			{
				return null;
			}
			var viewModel = _list.GetData(slotIndex);
			return viewModel;
		}


		public override void dataChanged()
		{
			base.dataChanged();

			// Outside the InOrder state the previous list and selection are left as they are.
			if (Data.Order == null || Data.State != BalancerStates.InOrder)
			{
				return;
			}

			_list.Data = getViewedData(); 
			   
			// A negative index means no slot is still in order, so the selection is left
			// unchanged.
			int indexFirstSlotInOrder = Data.GetFirstSlotInOrder();
			if (indexFirstSlotInOrder < 0)
			{
				return;
			}

			// A different slot is selected through the list selection; if the slot is already
			// selected, the panel is refreshed directly so it shows the rebuilt slot model.
			if (_list.View.Selection.SelectedIndex != indexFirstSlotInOrder)
			{
				_list.View.Selection.Select(indexFirstSlotInOrder);
			}
			else
			{
				updateSelectedIndexInfo(_list.View.Selection.SelectedIndex);
			}
		}

		/// <summary>
		/// Wraps each order slot with the gid and its position; the third slot, for example, gets
		/// slotIndex 2.
		/// </summary>
		List<BalancerSlotViewModel> getViewedData()
		{
			List<BalancerSlotViewModel> res = new  List<BalancerSlotViewModel>();
      			
			int i = 0;
			foreach (BalancerSlot slot in Data.Order.Slots)
			{
				res.Add(new BalancerSlotViewModel()
				{
					BalancerGid = Data.Gid,
					slotIndex = i,
					BalancerSlot = slot
				});
				++i;
			}
			
			return res;
		}
	}
}
