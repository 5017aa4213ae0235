/*
 * Coins bar on the main menu. It shows the count of resource type 0, id 2 through a
 * UiTextResourceCount child and attaches a hint to its plus button. A click calls
 * PayCmds.ShowBaseUI with 1, and the click is subscribed and removed per enable and disable.
 */
using Brirerix.controller.hint;
using Brirerix.controller.pay;
using Brirerix.gui.comp.mainMenu;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using UnityEngine.EventSystems;
using Mivotix.Di;
using UnityEngine;
using Brirerix.model.proxy.localizeText;
using Brirerix.gui.comp;

namespace Brirerix.gui.controls.mainMenu {
	public class UICoinsShopBar : UiMediatorComposite<int, CompResourceShopBar> {

		[Inject] public UIBuilder UIBuilder;
		[Inject] public HintUtils HintUtils;
		[Inject] public PayCmds PayCmds;

		private UiTextResourceCount _resCount;

		public UICoinsShopBar() {

		}

		protected override void init() {
			base.init();
			_resCount = UIBuilder.BuildTypedMediator<UiTextResourceCount, TextData, LocalizeText>(View.Text, this);
			// If the child's updater already exists, these setters forward each value to it and
			// revalidate.
			_resCount.ItemType = 0;
			_resCount.ItemId = 2;
			View.Btn.HintData = HintUtils.GetTextHintData(View.Btn.transform,
				"MainMenu.PlusCoins.hint.title", "MainMenu.PlusCoins.hint.descr");
		}
		protected override void enable() {
			base.enable();
			View.Btn.Click.add(onClick);
		}

		void onClick(PointerEventData obj) {
			// The diamonds bar passes 0 here; this one passes 1.
			PayCmds.ShowBaseUI(1);
		}

		protected override void disable() {
			View.Btn.Click.remove(onClick);
			base.disable();
		}
	}
}
