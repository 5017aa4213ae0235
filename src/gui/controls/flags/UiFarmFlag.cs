/*
 * Farm flag showing the icon of the item its animal produces. When more than one animal is
 * complete, it also shows their count.
 */
using Brirerix.confs;
using Brirerix.gui.comp.flags;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.farms;
using Brirerix.model.provider;
using Brirerix.objects;
using UnityEngine;

namespace Brirerix.gui.controls.flags
{
	public class UiFarmFlag : UIFlagBase<FarmObjectModel, CompSimpleFlagWithText>
	{
		[Mivotix.Di.Inject]
		public BrirerixObjectProxy BrirerixObjectProxy;
		[Mivotix.Di.Inject]
		public IItemInfoProvider ItemInfoProvider;
		[Mivotix.Di.Inject]
		public AnimalDataProvider AnimalDataProvider;
		
		/// <summary>
		/// Resolves the animal id to object info, then its main module as AnimalInfo, then the item
		/// info for the recipe output. A missing step returns AssetLink.Null.
		/// </summary>
		private AssetLink getIcon()
		{
			ObjectInfo info = BrirerixObjectProxy.GetObjectInfo(Data.FarmInfo.AnimalId);
			AnimalInfo animalInfo = info?.MainModuleInfo as AnimalInfo;

			if (animalInfo != null)
			{
				ItemInfo itemInfo = ItemInfoProvider.getInfo(animalInfo.Recipe.OutputItem);
				if (itemInfo != null)
				{
					return itemInfo.GetIcon();
				}
			}

			return AssetLink.Null;
		}
		
		public override void dataChanged()
		{
			base.dataChanged();
			
			View.Image.Validate(getIcon());
			
			int completeAnimalsCount = AnimalDataProvider.GetAnimalCount(Data, AnimalState.COMPLETE);
			// The count text is always updated but shown only above one; for example, one complete
			// animal shows no number.
			View.Count.gameObject.SetActive(completeAnimalsCount > 1);
			View.Count.SetText(completeAnimalsCount.ToString());
		}
	}
}
