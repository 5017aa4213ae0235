/*
 * Statistics step of the box open window that lists the awarded items as statistics cards and
 * offers buttons. The Continue button closes the "BoxOpenWindow" root. Button click handlers are
 * attached on enable and detached on disable, and StateComplete listeners are cleared on Destroy.
 */
using System;
using org.osflash.signals;
using Brirerix.gui.comp.box.statCards;
using Mivotix.Di;
using Brirerix.gui.utils;
using Brirerix.gui.core;
using Brirerix.gui.controls.lists;
using Brirerix.gui.comp.list;
using Brirerix.items;
using UnityEngine.EventSystems;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.proxy;
namespace Brirerix.gui.controls.box.statCards
{
	public class UiCardsStatisticState : UiMediatorComposite<UIBoxOpenWindowData, CompWindowCollectCards_StateStat>
	{
		[Inject]
		public UIBuilder UiBuilder;
		[Inject]
		public IUIRootManager RootManager;
		UIMediator _btnAcademy;
		UIMediator _btnRep;
		UIMediator _btnStorage;
		UiUiList<ItemPoint, CompSimpleList> _itemsUiUiList;
		public Signal StateComplete = new Signal();

		public UiCardsStatisticState ():base ()
		{
		}

		protected override void init ()
		{
			base.init ();
			// The academy, reputation and storage buttons are built as child mediators and then
			// deactivated; BtnContinue is not built here and only gets a click handler.
			_btnAcademy = UiBuilder.BuildDefaultMediator (View.BtnAcademy, this);
			_btnRep = UiBuilder.BuildDefaultMediator (View.BtnReputation, this);
			_btnStorage = UiBuilder.BuildDefaultMediator (View.BtnStorage, this);
			// The storage button's text uses the same link key as continue.
			View.BtnStorageText.Data = new TextData(){TextLink = "WindowBox.BtnContinue"};
			_itemsUiUiList = UiBuilder.BuildList <ItemPoint,CompSimpleList> (View.ItemsList, this, new UICardStatisticBuilder () as IUIBuilder<ItemPoint>);
			_btnAcademy.ChangeActive (false, "native");
			_btnRep.ChangeActive (false, "native");
			_btnStorage.ChangeActive (false, "native");
		}
		public override void Destroy (bool destroyGameObject=true)
		{
			StateComplete.removeAll(); 
			base.Destroy (destroyGameObject);
		}
		protected override void disable ()
		{
			View.BtnAcademy.Click.remove(onAcademyClick);
			View.BtnStorage.Click.remove(onStorageClick);
			View.BtnReputation.Click.remove(onRepClick);
			View.BtnContinue.Click.remove(onRootClose);
			base.disable ();
		}

		private void onRootClose (PointerEventData obj)
		{
			RootManager.Close("BoxOpenWindow");
		}

		protected override void enable ()
		{
			base.enable ();
			View.BtnAcademy.Click.add(onAcademyClick);
			View.BtnStorage.Click.add(onStorageClick);
			View.BtnReputation.Click.add(onRepClick);
			View.BtnContinue.Click.add(onRootClose);
		}

		private void onRepClick (PointerEventData obj)
		{
			
		}

		private void onStorageClick (PointerEventData obj)
		{

		}

		private void onAcademyClick (PointerEventData obj)
		{
		}

		public override void dataChanged ()
		{
			base.dataChanged ();
			_itemsUiUiList.Data = generateItemsData();
		}

		private UIWidgets.ObservableList<ItemPoint> generateItemsData ()
		{
			var data = new UIWidgets.ObservableList<ItemPoint>(Data.Awards,true);
			// A list with more than 5 awards is padded with null entries up to 10, which render as
			// empty faces: 7 awards gain 3 nulls, while 3 or 12 awards stay as they are.
			if(data.Count>5)
			{
				while(data.Count<10)
				{
					data.Add(null);
				}
			}
			return data;
		}
	}
}
