/*
 * Drives the map editor's move-object window. A Handler object holds the price, the enable flags
 * and the click signals, and the mediator binds the view's buttons to it. Each button click
 * becomes a dispatch on one of the handler's signals, and nothing is dispatched while no handler
 * is set. Whether the handler has a Price decides which confirm button is shown: the buy button
 * with its item list, or the plain done button. Both raise OnConfirmClick. Later flag changes
 * reach the view through the handler's three bool signals, whose listeners are assigned each time
 * data changes.
 */
using System.Collections.Generic;
using Brirerix.gui.comp;
using Brirerix.gui.comp.mapEditor;
using Brirerix.gui.controls.btns;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.proxy.localizeText;
using Brirerix.unityExt;
using org.osflash.signals;
using UnityEngine;
using UnityEngine.EventSystems;
using Object = System.Object;

namespace Brirerix.gui.controls.mapEditor
{
	public class UiMoveObjectWindow : UiRootMediator<UiMoveObjectWindow.Handler, CompMapEditorWindow>
	{
		/// <summary>
		/// Child mediator built in init over View.BuyButton; its Data is set only while a price is
		/// present.
		/// </summary>
		private UiButtonWithItemPointList _buyBtn;

		private readonly TextData _textData = new TextData()
		{
			TextLink = "WindowMove.BtnBuy"
		};

		protected override void init()
		{
			base.init();

			_buyBtn = UIBuilder.BuildTypedMediator<UiButtonWithItemPointList,
				UiButtonWithItemPointList.Model,
				CompButtonWithItemPointList>(View.BuyButton, this);

			_buyBtn.View.Btn.SoundKey = "btn_coins";
		}

		protected override void enable()
		{
			base.enable();

			View.DoneButton.Click.add(doneClicked);

			_buyBtn.Button.Click.add(buyClicked);
			_buyBtn.Button.SetObjectKey(UILinks.MOVE_BUY_BTN);

			View.RotateButton.Click.add(rotateClicked);

			View.ToStorageButton.Click.add(toStorageClicked);

			View.CancelButton.Click.add(cancelClicked);
		}

		private void cancelClicked(PointerEventData obj)
		{
			if (Data == null)
			{
				return;
			}
			Data.OnCancelClick.Dispatch();
		}

		private void toStorageClicked(PointerEventData obj)
		{
			if (Data == null)
			{
				return;
			}
			Data.OnStoreClick.Dispatch();
		}

		private void rotateClicked(PointerEventData obj)
		{
			if (Data == null)
			{
				return;
			}
			Data.OnFlipClick.Dispatch();
		}

		private void buyClicked(PointerEventData obj)
		{
			if (Data == null)
			{
				return;
			}
			
			// With no price the buy button is hidden and confirming goes through doneClicked
			// instead, so a click here is ignored.
			if (Data.Price == null)
			{
				return;
			}
			Data.OnConfirmClick.Dispatch();
		}

		private void doneClicked(PointerEventData obj)
		{
			if (Data == null)
			{
				return;
			}
			
			// The mirror of buyClicked: with a price the done button is hidden, so only a handler
			// without a price confirms from here.
			if (Data.Price != null)
			{
				return;
			}

			Data.OnConfirmClick.Dispatch();
		}

		/// <summary>
		/// Removes the handlers added in enable before the base class disables, mirroring the order
		/// used in enable.
		/// </summary>
		protected override void disable()
		{
			View.DoneButton.Click.remove(doneClicked);
			
			_buyBtn.Button.Click.remove(buyClicked);
			View.RotateButton.Click.remove(rotateClicked);
			View.ToStorageButton.Click.remove(toStorageClicked);
			
			View.CancelButton.Click.remove(cancelClicked);

			base.disable();
		}

		public override void dataChanged()
		{
			base.dataChanged();

			// True whenever a price list exists, even an empty one; for example, Price = null
			// shows Done and hides Buy, while any list shows Buy and hides Done.
			bool priceChanged = Data.Price != null;

			View.BuyButton.gameObject.SetActive(priceChanged);
			View.DoneButton.gameObject.SetActive(!priceChanged);

			View.RotateButton.gameObject.SetActive(Data.FlipEnabled);
			View.ToStorageButton.gameObject.SetActive(Data.StoreEnabled);

			// Each call assigns the single listener property again, so a repeated dataChanged
			// replaces the earlier assignments.
			Data.UiConfirmEnable.Lisener = OnConfirmEnableChange;
			Data.UiFlipEnable.Lisener = OnFlipEnableChange;
			Data.UiStoreEnable.Lisener = OnStoreEnableChange;

			if (priceChanged)
			{
				_buyBtn.Data = new UiButtonWithItemPointList.Model
				{
					Text = _textData,
					Items = Data.Price
				};
			}

			// Applies the current confirm state once here, since UiConfirmEnable only fires on
			// later changes.
			OnConfirmEnableChange(Data.ConfirmEnabled);
		}

		/// <summary>
		/// Only the done button is affected; when it is disabled, the CanvasMaterial component, if
		/// present, is switched on.
		/// </summary>
		private void OnConfirmEnableChange(bool v)
		{
			View.DoneButton.interactable = v;
			CanvasMaterial canvasMaterial = View.DoneButton.GetComponent<CanvasMaterial>();
			if (canvasMaterial != null)
			{
				canvasMaterial.enabled = !v;
			}
		}

		private void OnFlipEnableChange(bool v)
		{
			View.RotateButton.gameObject.SetActive(v);
		}

		private void OnStoreEnableChange(bool v)
		{
			View.ToStorageButton.gameObject.SetActive(v);
		}

		/// <summary>
		/// State shared between the window and its owner: the owner sets Price and the flags and
		/// listens to the click signals, while the window listens to the enable signals.
		/// </summary>
		public class Handler
		{
			private bool _confirmEnabled = true;
			private bool _flipEnalbed;
			private bool _storeEnabled;
			public List<ItemPoint> Price;
			public readonly MonoSignal OnCancelClick = new MonoSignal();
			public readonly MonoSignal OnConfirmClick = new MonoSignal();
			public readonly MonoSignal OnFlipClick = new MonoSignal();
			public readonly MonoSignal OnStoreClick = new MonoSignal();
			public readonly MonoSignal<bool> UiConfirmEnable = new MonoSignal<bool>();
			public readonly MonoSignal<bool> UiFlipEnable = new MonoSignal<bool>();
			public readonly MonoSignal<bool> UiStoreEnable = new MonoSignal<bool>();

			/// <summary>
			/// The setter dispatches UiConfirmEnable only on a real change; setting true twice
			/// fires nothing the second time. FlipEnabled and StoreEnabled follow the same rule.
			/// </summary>
			public bool ConfirmEnabled
			{
				get => _confirmEnabled;
				set
				{
					if (_confirmEnabled == value)
					{
						return;
					}
					_confirmEnabled = value;
					UiConfirmEnable.Dispatch(value);
				}
			}

			public bool FlipEnabled
			{
				get => _flipEnalbed;
				set
				{
					if (_flipEnalbed == value)
					{
						return;
					}
					_flipEnalbed = value;
					UiFlipEnable.Dispatch(value);
				}
			}

			public bool StoreEnabled
			{
				get => _storeEnabled;
				set
				{
					if (_storeEnabled == value)
					{
						return;
					}
					_storeEnabled = value;
					UiStoreEnable.Dispatch(value);
				}
			}

			/// <summary>
			/// Calls Clear on all seven signals, the click signals and the enable signals alike.
			/// </summary>
			public void Reset()
			{
				UiConfirmEnable.Clear();
				UiFlipEnable.Clear();
				UiStoreEnable.Clear();
				OnConfirmClick.Clear();
				OnFlipClick.Clear();
				OnStoreClick.Clear();
				OnCancelClick.Clear();
			}
		}
	}
}
