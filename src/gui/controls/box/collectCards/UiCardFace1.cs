/*
 * Front face of a collected card that fills the name, type text and item count, then adds academy
 * details for type 5 items known to AcademyProxy. Type 6 items get only the common fields. Any
 * other type throws after the common fields are set.
 */
using System;
using Brirerix.items;
using Mivotix.Di;
using Brirerix.gui.comp.box.collectCards;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using Brirerix.model.provider;
using Brirerix.model.proxy.localizeText;
using Brirerix.gui.comp;
using Brirerix.confs;
namespace Brirerix.gui.controls.box.collectCards
{
	public class UiCardFace1 : UiMediatorComposite<ItemPoint, CompCardFace1>
	{
		[Inject]
		public UIBuilder UIBuilder;
		[Inject]
		public ResourceProxy ResourceProxy;
		[Inject]
		public IItemInfoProvider ItemInfoProvider;
		[Inject]
		public AcademyProxy AcademyProxy;
		UiItemPoint _itemPoint;
		UiItemPoint _uiPoint;
		public UiCardFace1 ()
		{
		}

		protected override void init ()
		{
			base.init ();
			_itemPoint = UIBuilder.BuildItemPoint (View.ItemPoint, this);
			_itemPoint.CountFormat = ItemPointCountFormat.CURRENT_X;
			_uiPoint = UIBuilder.BuildItemPoint (View.KeyPoint, this);
		}

		public override void dataChanged ()
		{
			base.dataChanged ();
			var itemInfo = ItemInfoProvider.getInfo(Data,true);
			View.NameText.Data = itemInfo.NameLink;
			View.TypeText.Data = ItemInfoProvider.GetItemTypeText(Data.type);
			_itemPoint.Data = Data;
			if( Data.type==5 && AcademyProxy.GetItemInfo(Data.id,false)!=null)
			{
				View.Background.Validate(confs.addrInfo.Atlases.FromAtlas(confs.addrInfo.Atlases.Cards, AcademyProxy.GetCardBackground(Data)));
				var level = AcademyProxy.GetItemLevel(Data.id);
				// A second item point, built from 0, 5 and the level, shows the card level and is
				// hidden at level 0.
				_uiPoint.Data = new ItemPoint(0,5,level);
				_uiPoint.gameObject.SetActive(level>0);
				var upgradeData = AcademyProxy.GetCardUpgradePrice(Data.id);
				if(upgradeData != null)
				{
					View.CardProgress.gameObject.SetActive(true);
					var count = ResourceProxy.RealStore.GetCount(Data);
					// The bar runs from 0 to the upgrade count with the stored count as current,
					// so 3 held of 10 needed shows 3 of 10; without an upgrade price the bar is
					// hidden.
					View.CardProgress.UpdateData (
						new ProgressBarData () { Min = 0, Max = upgradeData.count, Current = count, useTween = true }
					);
				}
				else
				{
					View.CardProgress.gameObject.SetActive(false);
				}
			}
			else if(Data.type==6)
			{
			}
			else
			{
				throw new Exception("UICardFace1 not support "+Data.ToString());
			}
		}
	}
}
