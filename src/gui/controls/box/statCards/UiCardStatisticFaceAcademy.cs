/*
 * Academy face of a statistics card for type 5 items that AcademyProxy knows. It shows the item
 * point, the card background when the view has one, and an upgrade arrow; any other item throws.
 */
using System;
using Brirerix.items;
using Mivotix.Di;
using Brirerix.gui.comp.box.statCards;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using Brirerix.gui.comp;
using Brirerix.confs;
using Brirerix.model.proxy.localizeText;
namespace Brirerix.gui.controls.box.statCards
{
	public class UiCardStatisticFaceAcademy : UiMediatorComposite<ItemPoint, CompCardStat_FaceAcademy>
	{
		[Inject]
		public UIBuilder UIBuilder;
		[Inject]
		public ResourceProxy ResourceProxy;
		[Inject]
		public AcademyProxy AcademyProxy;
		UiItemPoint _itemPoint;
		public UiCardStatisticFaceAcademy ()
		{

		}

		protected override void init ()
		{
			base.init ();
			_itemPoint = UIBuilder.BuildItemPoint (View.ItemPoint, this);
			_itemPoint.CountFormat = ItemPointCountFormat.CURRENT_X;
		}

		public override void dataChanged ()
		{
			base.dataChanged ();
			_itemPoint.Data = Data;
			if( Data.type==5 && AcademyProxy.GetItemInfo(Data.id,false)!=null)
			{
				if(View.Background!=null)
				{
					View.Background.Validate(confs.addrInfo.Atlases.FromAtlas(confs.addrInfo.Atlases.Cards, AcademyProxy.GetCardBackground(Data)));
				}
				var upgradeData = AcademyProxy.GetCardUpgradePrice(Data.id);
				if(upgradeData != null)
				{
					var count = ResourceProxy.RealStore.GetCount(Data);
					// The arrow shows when the stored count reaches the upgrade price, so 10 held
					// of 10 needed shows it and 9 hides it; with no upgrade price the arrow is
					// hidden.
					View.Arrow.gameObject.SetActive(count>=upgradeData.count);
				}
				else
				{
					View.Arrow.gameObject.SetActive(false);
				}
			}
			else
			{
				throw new Exception ($"UICardStatisticFaceAcademy not support {Data}");
			}
		}
	}
}
