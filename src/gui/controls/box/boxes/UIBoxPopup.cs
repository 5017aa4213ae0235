/*
 * Positions a popup at a given transform and shows the name of the box in a slot. It adds a
 * formatted timer only while the slot is in the static state. Signal handlers are added in enable
 * and removed in disable. While enabled, the popup closes itself when its own slot becomes empty
 * or when the root window keyed "BalancerWindow" really closes.
 */
using Mivotix.Di;
using org.osflash.signals;
using Brirerix.gui.comp.box.boxes;
using Brirerix.model.provider;
using Brirerix.gui.core;
using Brirerix.gui.comp;
using Brirerix.model.box;
using Brirerix.model.proxy.localizeText;
using Brirerix.confs;
using Brirerix.gui.utils;
using Brirerix.model.items;
namespace Brirerix.gui.controls.box.boxes
{
	public class UIBoxPopup : UiRootMediator<UIBoxPopupData,CompBoxPopup>
	{
		[Inject]
		public LocalizeTextProvider LocalizeTextProvider;
		[Inject]
		public IItemInfoProvider ItemInfoProvider;
		[Inject]
		public BoxSignals BoxSignals;
		[Inject]
		public GuiSignals GuiSignals;
		public UIBoxPopup()
		{
		}

		protected override void enable ()
		{
			base.enable ();
			BoxSignals.SlotStateChanged.add(onSlotStateChanged);
			GuiSignals.UIRootRealClose.add(onUIClosed);
		}

		/// <summary>
		/// This handler runs on every root close and filters by key, so other windows closing leave
		/// the popup open.
		/// </summary>
		private void onUIClosed (UIRootData d)
		{
			if(d.UniKey=="BalancerWindow")
				Close();
		}

		private void onSlotStateChanged (int slotIndex)
		{
			if(Data==null)
				return;
			// The change signal carries only an index, so the slot model's current state is read
			// here; a change to any non-empty state keeps the popup open.
			if(Data.Slot.Index==slotIndex && Data.Slot.State==BoxSlotModel.STATE_EMPTY)
			{
				Close();
			}
		}

		protected override void disable ()
		{
			BoxSignals.SlotStateChanged.remove(onSlotStateChanged);
			GuiSignals.UIRootRealClose.remove(onUIClosed);
			base.disable ();
		}

		public override void dataChanged ()
		{
			base.dataChanged ();
			if (Data == null)
				return;
			// An empty slot is left untouched, so position, name and timer keep whatever the
			// previous data set.
			if (Data.Slot.State == BoxSlotModel.STATE_EMPTY)
				return;
			gameObject.transform.position = Data.Position.position;
			BoxItemInfo info = ItemInfoProvider.getBoxInfo(Data.Slot.BoxId);
			View.Description.Data = info.NameLink;
			if (Data.Slot.State == BoxSlotModel.STATE_STATIC)
			{
				View.Timer.gameObject.SetActive(true);
				View.Timer.GetText.text = Assets.Brirerix.Glib.glib.src.utils.TimeFormat.getTimeString(info.Time, View.Timer.format, LocalizeTextProvider);
			}
			else
			{
				View.Timer.gameObject.SetActive(false);
			}
		}
    }

	public class UIBoxPopupData 
	{
		public BoxSlotModel Slot;
		public UnityEngine.Transform Position;
		public UIBoxPopupData()
		{
		}
	}
}
