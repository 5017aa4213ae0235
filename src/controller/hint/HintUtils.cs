/*
 * Helpers that assemble the hint data objects which HintController later displays. They draw on
 * localized text links, recipe records from RecipesProxy and item info from IItemInfoProvider.
 * Each sets Target so the hint is anchored to a transform, and the recipe-based builders return
 * null when no recipe is found.
 */
using System;
using Glib.utils.commands;
using Brirerix.confs;
using Brirerix.gui.controls.hints;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.proxy.recipes;
using Brirerix.model.provider;
using Mivotix.Di;
using UnityEngine;
using TextData = Brirerix.model.proxy.localizeText.TextData;

namespace Brirerix.controller.hint {
	public class HintUtils {

		[Inject] public RecipesProxy RecipesProxy;
		[Inject] public IItemInfoProvider ItemInfoProvider;

		public HintUtils() {

		}

		/// <summary>
		/// A null or empty link leaves Title or Description unset; a non-empty link is looked up in
		/// the "UI" localization group.
		/// </summary>
		public TextHintData GetTextHintData(Transform target, String titleLink, String descriptionLink) {
			TextHintData data = new TextHintData();
			data.Target = target;
			if ( !string.IsNullOrEmpty( titleLink ) ) {
				data.Title = LocalizeTextUtils.GetTextData( "UI", titleLink );
			}
			if ( !string.IsNullOrEmpty( descriptionLink ) ) {
				data.Description = LocalizeTextUtils.GetTextData( "UI", descriptionLink );
			}
			return data;
		}

		/// <summary>
		/// Title and description come from the recipe's output item; the input list, output item
		/// and time are copied straight from the recipe.
		/// </summary>
		public CraftHintData GetCraftHintData(Int32 RecipeId, Transform target = null) {
			RecipeInfo info = RecipesProxy.GetRecipeInfo(RecipeId);
			if (info == null) {
				return null;
			}
			
			ItemInfo outputItemInfo = ItemInfoProvider.getInfo(info.OutputItem, true);
			CraftHintData data = new CraftHintData();
			data.Target = target;
			data.Title = outputItemInfo.NameLink;
			data.Description = outputItemInfo.DescrLink;
			 data.Items = info.Input;
			 data.Out = info.OutputItem;
			 data.Time = info.Time;
			return data;
		}
		
		/// <summary>
		/// The recipe lookup only decides whether a hint is made. The description is the
		/// "Hint.CropItemNext" text with its "level" parameter set from the good's level, so level
		/// 12 becomes "12".
		/// </summary>
		public TextHintData GetCropNextHintData(ItemPoint item, model.proxy.shop.GoodInfo good, Transform target) {
			RecipeInfo rInfo = RecipesProxy.GetRecipeInfoByTargetId((int)item.id);
			if ( rInfo == null ) {
				return null;
			}
			ItemInfo iInfo = ItemInfoProvider.getInfo( item, true );
			TextData nextItemInfo = new TextData();
			nextItemInfo.TextLink = "Hint.CropItemNext";
			nextItemInfo.SetInParam("level", good.Level.ToString());
			TextHintData data = new TextHintData();
			data.Target      = target;
			data.Title = iInfo.NameLink;
			data.Description = nextItemInfo;
			return data;
		}
		
		/// <summary>
		/// Combines the recipe time found by the item's id with the item's name link.
		/// </summary>
		public RespHintData GetRespHintData(ItemPoint item, Transform target) {
			RecipeInfo rInfo = RecipesProxy.GetRecipeInfoByTargetId((int)item.id);
			if (rInfo == null) {
				return null;
			}
			ItemInfo iInfo   = ItemInfoProvider.getInfo(item, true);

			RespHintData hint = new RespHintData();
			hint.Target = target;
			hint.Time = rInfo.Time;
			hint.Title = iInfo.NameLink;
			return hint;
		}
		
		
		/// <summary>
		/// Only packages the arguments; HintController later chooses the display style from Type.
		/// </summary>
		public ItemPointHintData GetItemHintData( ItemPoint item, Transform target, ItemPointHintType type = ItemPointHintType.NameAndDescription ) {
			return new ItemPointHintData() { Target = target, Item = item, Type = type };
		}
	}
}
