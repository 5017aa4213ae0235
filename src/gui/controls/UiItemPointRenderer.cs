/*
 * Switches between an item view and an empty view for an item point that may be null. Init builds
 * a state machine with two states: a child item point mediator and a prototype empty mediator.
 * Each data change picks one of them.
 */
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.gui.comp.item;
using Brirerix.gui.utils;
using Brirerix.items;
using Mivotix.Di;

namespace Brirerix.gui.controls {
	public class UiItemPointRenderer : UiMediatorComposite<ItemPoint, CompItemPointRenderer> {

		[Inject]
		public UIBuilder UIBuilder;

		[Inject]
		public UIBehaviorBuilder UIBehaviorBuilder;

		private StateMachine _stateMachine;
		private UiItemPoint _itemState;

		private ItemPointCountFormat _countFormat = ItemPointCountFormat.ON_STORAGE_AND_CURRENT;

		public ItemPointCountFormat CountFormat {
			get {
				return _countFormat;
			}
			// The value is stored so init can apply it, and it is forwarded at once if the item
			// state already exists.
			set {
				_countFormat = value;
				if (_itemState != null) {
					_itemState.CountFormat = _countFormat;
				}
			}
		}

		protected override void init() {
			base.init();
			_stateMachine = UIBehaviorBuilder.BuildStateMachine(this);

			_itemState = UIBuilder.BuildItemPoint(View.StateItem, this);
			_itemState.CountFormat = _countFormat;
			UIBehaviorBuilder.AddUIState(_stateMachine, States.ITEM, _itemState, this);

			UIMediator emptyState = UIBuilder.BuildProto(View.StateEmpty);
			UIBehaviorBuilder.AddUIState(_stateMachine, States.EMPTY, emptyState, this);
		}

		public override void dataChanged() {
			base.dataChanged();
			if (Data != null) {
				// Data goes to the item state before the switch, so the state shows the new item
				// when it becomes active.
				_itemState.Data = Data;
				_stateMachine.ChangeState(States.ITEM);
			} else {
				_stateMachine.ChangeState(States.EMPTY);
			}
		}

		private class States {
			public const string ITEM = "item";
			public const string EMPTY = "empty";
		}
	}
}
