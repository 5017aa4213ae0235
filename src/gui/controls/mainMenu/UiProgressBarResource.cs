/*
 * Base progress bar bound to one resource. Init builds an updater behaviour for ItemType and
 * ItemId, and the updater calls updateCount with each new count. updateCount fills a reused
 * ProgressBarData and pushes it to the view. Subclasses set ItemType and ItemId in their
 * constructor and override getMaxValue.
 */
using Brirerix.gui.comp;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.gui.behaviours;
using TMPro;
using UnityEngine.UI;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.gui.controls.mainMenu
{
	public class UiProgressBarResource : UiMediatorComposite<int, CompProgressBar>
	{
		[Inject] public UIBehaviorBuilder UIBehaviorBuilder;

		/// <summary>
		/// One instance is reused and overwritten on every update.
		/// </summary>
		private ProgressBarData ViewData = new ProgressBarData();

		/// <summary>
		/// Read only in init; changing these later does not reach the updater, unlike in
		/// UiTextResourceCount.
		/// </summary>
		public int ItemType;
		public int ItemId;
		protected UIBehaviorResourceUpdater _updateCountBehavior;

		/// <summary>
		/// Null unless a subclass sets it; it is copied into each update.
		/// </summary>
		protected string _maxMessage;

		public UiProgressBarResource()
		{
		}

		protected override void init()
		{
			base.init();
			_updateCountBehavior = UIBehaviorBuilder.BuildResourceUpdater(mediator: this, updateCallback: updateCount, useViewProxy: true);
			_updateCountBehavior.ItemType = ItemType;
			_updateCountBehavior.ItemId = ItemId;
			AddBehavior(_updateCountBehavior);
		}

		private void updateCount(int count, bool isRealTime)
		{
			ViewData.useTween = isRealTime;
			// PrevValue is what the view currently shows, so a tween, used only when isRealTime is
			// true, runs from the displayed value to count.
			ViewData.PrevValue = View.GetViewed();
			ViewData.Current = count;
			ViewData.MaxMessage = _maxMessage;
			ViewData.Max = getMaxValue();
			View.UpdateData(ViewData);
		}

		virtual protected float getMaxValue()
		{
			// Default maximum used when a subclass does not override this.
			return 1000;
		}
	}
}
