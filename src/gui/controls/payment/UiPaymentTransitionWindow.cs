/*
 * Result window for a payment transaction. UIPaymentTransitionWindowData carries the granted items
 * and a transaction state: state 1 selects the Accept texts, and any other value selects the
 * Duplicate texts. The items are shown in an item-point list. The main button closes the window,
 * and both buttons are registered with UIInteractiveSystem only while the window is enabled.
 */
using System.Collections.Generic;
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.gui.behaviours;
using Brirerix.gui.comp;
using Brirerix.gui.comp.list;
using Brirerix.gui.comp.payment;
using Brirerix.gui.controls.lists;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Brirerix.objects;
using Brirerix.controller.pay;
using Mivotix.Di;
using UIWidgets;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.payment
{
	public class UiPaymentTransitionWindow : UiRootMediator<UIPaymentTransitionWindowData, CompPaymentTransitionWindow>
	{
		[Inject] public UIInteractiveSystem InteractiveSystem;
		
		private UiUiListItemPoint<CompSimpleList> _itemsUiUiList;
		
		protected override void init()
		{
			base.init();
			// The list mediator is created unmapped through the injector, bound to View.List and
			// added as a child of this window.
			_itemsUiUiList = injector.InstantiateUnmapped<UiUiListItemPoint<CompSimpleList>>();
			_itemsUiUiList.Initialize(View.List);

			AddChild(_itemsUiUiList);
		}

		protected override void enable()
		{
			base.enable();
			View.Btn.Click.add(_clicked);
			// Both button keys are added here and removed in disable, so the registration lasts
			// only while the window is enabled.
			InteractiveSystem.AddInteractive(View.BtnClose.GetObjectKey());
			InteractiveSystem.AddInteractive(View.Btn.GetObjectKey());
		}

		private void _clicked(PointerEventData pointerEventData)
		{
			Close();
		}
		
		protected override void disable()
		{
			View.Btn.Click.remove(_clicked);
			InteractiveSystem.RemoveInteractive(View.BtnClose.GetObjectKey());
			InteractiveSystem.RemoveInteractive(View.Btn.GetObjectKey());
			base.disable();
		}
		
		public override void dataChanged()
		{
			base.dataChanged();

			// Any state other than 1 falls through to the Duplicate texts.
			if (Data.PayTransactionState == 1)
			{
				View.TxtHead.SetTextLink("WindowPaymentTransition.Accept.Head");
				View.TxtDescription.SetTextLink("WindowPaymentTransition.Accept.Description");
				View.TxtBtn.SetTextLink("WindowPaymentTransition.Accept.Btn");
			}
			else
			{
				View.TxtHead.SetTextLink("WindowPaymentTransition.Duplicate.Head");
				View.TxtDescription.SetTextLink("WindowPaymentTransition.Duplicate.Description");
				View.TxtBtn.SetTextLink("WindowPaymentTransition.Duplicate.Btn");
			}

			// Wraps Data.Items in a new ObservableList on every dataChanged, for the list widget.
			_itemsUiUiList.Data = new ObservableList<ItemPoint>(Data.Items);
		}

		
	}

	/// <summary>
	/// Window data: Items fills the list, and PayTransactionState picks the Accept texts (1) or the
	/// Duplicate texts.
	/// </summary>
	public class UIPaymentTransitionWindowData
	{
		public List<ItemPoint> Items ;
		public int PayTransactionState;
	}
}
