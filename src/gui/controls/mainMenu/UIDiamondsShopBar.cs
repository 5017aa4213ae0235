/*
 * Diamonds bar on the main menu. It shows the count of resource type 0, id 1 through a
 * UiTextResourceCount child and attaches a hint to its plus button. A click calls
 * PayCmds.ShowBaseUI with 0, and the click is subscribed and removed per enable and disable.
 */
using Brirerix.controller.hint;
using Brirerix.controller.pay;
using Brirerix.gui.comp;
using Brirerix.gui.comp.mainMenu;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy.localizeText;
using UnityEngine.EventSystems;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.controls.mainMenu {
	public class UIDiamondsShopBar : UiMediatorComposite<int, CompResourceShopBar> {

		[Inject] public UIBuilder UIBuilder;
		[Inject] public HintUtils HintUtils;
		[Inject] public PayCmds PayCmds;

		private UiTextResourceCount _resCount;

		public UIDiamondsShopBar() {

		}

		protected override void init() {
			base.init();
			_resCount = UIBuilder.BuildTypedMediator<UiTextResourceCount, TextData, LocalizeText>(View.Text, this);
			// If the child's updater already exists, these setters forward each value to it and
			// revalidate.
			_resCount.ItemType = 0;
			_resCount.ItemId = 1;
			View.Btn.HintData = HintUtils.GetTextHintData(View.Btn.transform,
				"MainMenu.PlusDiamonds.hint.title", "MainMenu.PlusDiamonds.hint.descr");
		}
		protected override void enable() {
			base.enable();
			View.Btn.Click.add(onClick);
		}

		void onClick(PointerEventData obj) {
			// The coins bar passes 1 here; this one passes 0.
			PayCmds.ShowBaseUI(0);
		}

		protected override void disable() {
			View.Btn.Click.remove(onClick);
			base.disable();
		}
	}
}
