/*
 * Shows one storage, identified by the integer Data, as a grid of stored item points plus the item
 * cost of its next upgrade level. dataChanged sets the title and button text, then refreshes both
 * lists, or closes the window when no storage model exists for the id. While enabled, the window
 * handles upgrade-button clicks, grid item clicks (which open the sell UI) and PROCESS_ITEM
 * signals, and disable removes those same handlers.
 */
namespace Brirerix.gui.controls.storage {

	
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using UnityEngine;
	using modules.resource;
	using comp.storage;
	using utils;
	using UIWidgets;
	using Brirerix.items;
	using lists;
	using model.provider;
	using model.proxy.localizeText;
	using modules.storage.model;
	using model.proxy;
	using controller.storage;
	using comp.list;
	using UnityEngine.EventSystems;
	using Brirerix.utils;
	using Mivotix.Di;

	public class UiStorageWindow : UiRootMediator < int, CompStorageWindow > {

		[Inject]
		public StorageProxy StorageProxy;

		[Inject]
		public StorageCmds StorageCmds;

		[Inject]
		public StorageProxyProvider StorageProxyProvider;

		[Inject]
		public ResourceProxyProvider ResourceProxyProvider;

		[Inject]
		public IResourceCmds    ResourceCmds;

		[Inject]
		public ResourceSignals  ResourceSignals;

		public UiStorageWindow() {
		}

		UiListView< ItemPoint , 
			        CompStorageItemPoint , 
			        CompGrid > _listItems;

		UiUiListItemPointRenderer < CompSimpleList > _upgradeUiUiList;

		public UiListView< ItemPoint ,
						   CompStorageItemPoint ,
						   CompGrid >  ListItems {
			get {
				return _listItems;
			}
		}

		// MEDIATORS
		protected override void init() {
			base.init();

			_listItems = UIBuilder.BuildGrid <
				ItemPoint , 
				CompStorageItemPoint , 
				UIStorageItemPoint > ( 

				View.ItemsCompScrollList , this );

			_listItems.SetObjectKey( UILinks.STORAGE_ITEMS );

			//	Upgrade items

			_upgradeUiUiList = 
				UIBuilder.BuildUIListItemPointRenderer( View.UpgradeList  , this );
			_upgradeUiUiList.SetFormat( ItemPointCountFormat.ON_STORAGE_AND_CURRENT );

			AddChild( _upgradeUiUiList );

		}

		void updateCapacity() {
			// Padding slots are null, so x?.count yields null for them and the nullable Sum skips
			// them; counts 5 and 3 plus 18 empty slots give 8.
			View.TxtCount.Data = LocalizeTextUtils.GetTextDataWithSimpleParams(
				"UI",
				"WindowStorage.Descr",
				new object[] { ( _listItems.Data as List< ItemPoint > ).Sum( x => x?.count ),
				StorageProxy.GetStorageCapacity( Data ) }
			);
		}

		void updateItemList() {

			var model = StorageProxy.GetModel( Data );

			if ( null == model ) {
				return;
			}

			var newItems =  GetDataProvider( ResourceProxyProvider.GetResourcesByGroups( model.groups , true ) );

			// The grid is reassigned only when its contents differ, so unchanged data does not
			// rebuild the cell renderers.
			if ( !ItemUtils.ListsIsEquals( _listItems.Data as List< ItemPoint > , newItems , true ) ) {
				_listItems.Data = newItems;
			}

			updateCapacity();

		}

		private List< ItemPoint > GetDataProvider( List < ItemPoint > resources ) {


			// Slots are padded to at least 20 after sorting, so the grid always shows empty cells;
			// a longer list is left unpadded.
			resources.Sort( sortByCount );

			while ( resources.Count < 20 ) {
				resources.Add( null );
			}

			return resources;

		}

		/// <summary>
		/// Larger counts sort first and equal counts fall back to ascending id; counts 5 and 5 with
		/// ids 3 and 7 give 3 - 7 = -4, so id 3 comes first. A null on either side compares as
		/// equal.
		/// </summary>
		private int sortByCount( ItemPoint x , ItemPoint y ) {

			if ( x == null || y == null ) {
				return 0;
			}

			if ( x.count > y.count ) {
				return -1;
			}

			if ( y.count > x.count ) {
				return 1;
			}

			return x.id - y.id;

		}

		public override void dataChanged() {

			base.dataChanged();

			View.TxtName.Data = StorageProxy.GetNameLink( Data );
			View.BtnUpgrade.GetText.SetTextLink( StorageProxy.GetBtnLink( Data ).TextLink , "UI" );

			var model = StorageProxy.GetModel( Data );

			// A missing model means the storage id has no data, so the window closes instead of
			// showing empty lists.
			if ( null != model ) {
				updateItemList();
				updateUpgradeList();
			} else {
				Close();
			}

		}

		protected override void enable() {
			base.enable();

			View.BtnUpgrade.Click.add( onUpgradeBtnClick );

			View.BtnUpgrade.SetObjectKey( UILinks.STORAGE_UPGRADE );

			_listItems.View.Selection.OnItemClickSignal.add ( onItemClicked );

			ResourceSignals.PROCESS_ITEM.add( onProcessItem );

		}

		void updateUpgradeList() {

			var model = StorageProxy.GetModel( Data );

			if ( null == model ) {
				return;
			}

			// Without a next level, the upgrade section is hidden and its list is cleared.
			if ( model.next_level != null ) {
				
				View.UpgradeContainer.SetActive( true );

				var items = model.next_level.getCostInItems();
				
				var modelList =  null != items ? 
					new ObservableList< ItemPoint >( items, true ) : 
					new ObservableList< ItemPoint >()
				;

				// The cost list is padded to four slots so the upgrade row keeps a fixed layout.
				while ( modelList.Count < 4 ) {
					modelList.Add( null );
				}
				
				_upgradeUiUiList.Data = modelList;

			} else {
				
				View.UpgradeContainer.SetActive( false );
				_upgradeUiUiList.Data = null;
				
			}

		}

		private void onProcessItem( ItemPoint item ) {

			var model = StorageProxy.GetModel( Data );

			if ( null == model ) {
				return;
			}

			int storageId = StorageProxyProvider.GetStorageId( item );

			// Signals for items held by other storages are ignored.
			if (Data != storageId) {
				return;
			}

			var found = false;

			for ( int i = 0; i < _listItems.Data.Count; i++ ) {

				var value = _listItems.Data[ i ] as ItemPoint;

				if ( !item.itemEquals( value , false ) ) {
					continue;
				}

				// A count of zero or less means the item left the storage, so the whole grid is
				// rebuilt and re-sorted.
				if ( item.count <= 0 ) {
					updateItemList();
				} else {

					// A positive count is written into the existing entry and pushed to its cell
					// mediator, if one exists, without re-sorting.
					value.count = item.count;

					var mediator = _listItems.GetMediator(i);

					if ( null != mediator ) {
						mediator.Data = value;
					}

					updateCapacity();

				}

				found = true;

				break;

			}

			// An item not yet in the grid is new, so the grid is rebuilt to include it.
			if ( !found ) {
				updateItemList();
			}

		}

		private void onItemClicked( int itemIndex ) {

			var item = _listItems.Data[ itemIndex ] as ItemPoint;

			ResourceCmds.ShowSellUI( item , View.SellWindowContainer.transform as RectTransform );

		}

		// DISABLE
		protected override void disable() {

			ResourceSignals.PROCESS_ITEM.remove( onProcessItem );
			_listItems.View.Selection.OnItemClickSignal.remove( onItemClicked );
			View.BtnUpgrade.Click.remove( onUpgradeBtnClick );
			base.disable();
		}

		//		Events
		private void onUpgradeBtnClick( PointerEventData pointerEventData ) {
			Close();
			// The window closes before the upgrade command is sent for the current storage id.
			StorageCmds.UpgradeStorage( Data );
		}

		public void SetUpgradeItemsActive( bool isActive = true ) {
			
			// Calls made before init has built the upgrade list do nothing.
			if ( null == _upgradeUiUiList ) {
				return;
			}

			_upgradeUiUiList.ChangeActive( isActive , "native" );
			
		}

	}	

}
