/*
 * Shows the items a purchase still needs, with their diamond cost, and reports the outcome through
 * resource signals when the window closes. A buy click only marks the purchase as accepted and
 * closes the window. BeforeClose then dispatches INITIATE_BUY_ITEMS, while any other way of
 * closing dispatches CANCEL_BUY_ITEMS.
 */
using System.Collections.Generic;
using Brirerix.gui.comp.list;
using Brirerix.gui.comp.windows;
using Brirerix.gui.controls.lists;
using Brirerix.gui.core;
using Brirerix.items;
using Brirerix.modules.resource;
using Brirerix.model.proxy.localizeText;
using Brirerix.unityExt;
using UIWidgets;
using Mivotix.Di;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Brirerix.gui.controls.ner
{
	public class NerWindowData
	{
		public List<ItemPoint> nerItems;
		public string DescriptionKey;
		public string HeaderKey;
		public bool BuyAvailable = true;
	}
	public class UiNerWindow : UiRootMediator<NerWindowData, CompNerWindow>
	{
		[Inject]
		public ItemUtils itemUtils;

		[Inject]
		public ResourceSignals resourceSignals;

		[Inject]
		public UIInteractiveSystem UIInteractive;

		private UiItemPoint _itemPointBtnBuy;
		private UiUiListItemPoint<CompSimpleList> _itemsUiUiList;
		/// <summary>
		/// Cleared in enable, so each opening starts as declined.
		/// </summary>
		private bool _isBuyAccepted;

		protected override void init()
		{
			base.init();
			_itemsUiUiList = injector.InstantiateUnmapped<UiUiListItemPoint<CompSimpleList>>();
			_itemsUiUiList.Initialize(View.ItemsList);
			AddChild(_itemsUiUiList);
			_itemPointBtnBuy = UIBuilder.BuildItemPoint(View.BtnBuy, this);
			_itemPointBtnBuy.AutoHint = false;
			_itemPointBtnBuy.View.Btn.SoundKey = "btn_diamonds";

			View.BtnText.Data = new TextData()
			{
				TextLink = "WindowNer.BtnBuy"
			};

			// The close button is registered here and removed in Destroy, so it stays registered
			// across enable and disable.
			UIInteractive.AddInteractive(CloseBtn);
		}


		public override void dataChanged()
		{
			base.dataChanged();
			// Data.nerItems feeds both the diamond cost on the buy button and the item list below
			// it.
			_itemPointBtnBuy.Data = itemUtils.CalcDiamondCost(Data.nerItems);
			_itemsUiUiList.Data = new ObservableList<ItemPoint>(Data.nerItems);
			// A null key leaves the text from the previous data in place.
			if (Data.DescriptionKey != null)
			{
				View.Description.SetTextLink(Data.DescriptionKey, "UI");
			}

			if (Data.HeaderKey != null)
			{
				View.Header.SetTextLink(Data.HeaderKey, "UI");
			}

			// When buying is unavailable the button is made non-interactable and its canvas
			// material is switched on; otherwise both are reversed.
			if (Data.BuyAvailable)
			{
				_itemPointBtnBuy.View.Btn.CanvasMaterialEnabled(false);
				_itemPointBtnBuy.View.Btn.interactable = true;
			}
			else
			{
				_itemPointBtnBuy.View.Btn.CanvasMaterialEnabled(true);
				_itemPointBtnBuy.View.Btn.interactable = false;
			}
		}

		protected override void enable()
		{
			base.enable();
			_isBuyAccepted = false;
			_itemPointBtnBuy.View.Btn.Click.add(onBuyClick);
		}

		protected override void disable()
		{
			_itemPointBtnBuy.View.Btn.Click.remove(onBuyClick);
			base.disable();
		}

		public override void BeforeClose()
		{
			if (_isBuyAccepted)
			{
				resourceSignals.INITIATE_BUY_ITEMS.dispatch();
			}
			else
			{
				resourceSignals.CANCEL_BUY_ITEMS.dispatch();
			}

			base.BeforeClose();
		}

		private void onBuyClick(PointerEventData eventData)
		{
			// Set before Close so that BeforeClose sees the purchase as accepted.
			_isBuyAccepted = true;
			Close();
		}

		public override void Destroy(bool destroyGameObject = true)
		{
			UIInteractive.RemoveInteractive(CloseBtn);
			base.Destroy(destroyGameObject);
		}
	}
}
