/*
 * Crafting hint showing a title, a timer, the input items and the output item, positioned next to
 * Data.Target. Init builds the output item view with a storage count format and an input list with
 * a storage-and-current format. It also builds a hint-position behavior with crafting direction
 * priorities. dataChanged fills all of these from CraftHintData.
 */
using System.Collections.Generic;
using Brirerix.gui.behaviours;
using Brirerix.gui.comp;
using Brirerix.gui.comp.hint;
using Brirerix.gui.comp.list;
using Brirerix.gui.controls.lists;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.provider;
using Brirerix.model.proxy.localizeText;
using UIWidgets;

namespace Brirerix.gui.controls.hints
{
	public class CraftHintData : HintData
	{
		public TextData Title;
		public TextData Description;
		public List<ItemPoint> Items;
		public ItemPoint Out;
		public int Time;
	}
		
	public class UiCraftHint : UiHint<CraftHintData, CompHintCraft>
	{
		[Mivotix.Di.Inject]
		public UIBehaviorBuilder UIBehaviorBuilder;
		[Mivotix.Di.Inject]
		public LocalizeTextProvider LocalizeTextProvider;
		
		private UIBehaviorHintPosition _hintPositionBehavior;
		private UiUiListItemPoint<CompSimpleList> _itemsUiUiList;
		private UiItemPoint _outItem;

		protected override void init()
		{
			base.init();
			
			_outItem = UIBuilder.BuildItemPoint(View.Out, this);
			_outItem.CountFormat = ItemPointCountFormat.ON_STORAGE;
			
			_itemsUiUiList = injector.InstantiateUnmapped<UiUiListItemPoint<CompSimpleList>>();
			_itemsUiUiList.InitializeTyped(View.Items);
			_itemsUiUiList.SetFormat(ItemPointCountFormat.ON_STORAGE_AND_CURRENT);
			AddChild(_itemsUiUiList);

			// Placement uses the RectTransform of View.TrueSizeObject and the view's CompArrows8.
			_hintPositionBehavior = UIBehaviorBuilder.BuildHintPosition(View.TrueSizeObject.GetComponent<UnityEngine.RectTransform>(), this, View.CompArrows8);
			_hintPositionBehavior.DirectionPriorities = UIBehaviorHintPosition.CraftingDirectionPriorities;
		}
		
		public override void dataChanged()
		{
			base.dataChanged();
			
			View.Head.Data = Data.Title;
			// The description view is always cleared; Data.Description is never shown by this
			// hint.
			View.Description.Data = null;
			
			// The timer text uses whatever format the view's timer already has, applied to
			// Data.Time.
			View.Timer.GetText.text = Assets.Brirerix.Glib.glib.src.utils.TimeFormat.getTimeString(Data.Time, View.Timer.format, LocalizeTextProvider);

			_itemsUiUiList.Data = new ObservableList<ItemPoint>(Data.Items);
			_hintPositionBehavior.Target = Data.Target;
			_outItem.Data = Data.Out;
		}
	}
}
