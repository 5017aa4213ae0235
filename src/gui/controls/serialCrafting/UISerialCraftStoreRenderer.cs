/*
 * Renders one store slot by switching between three prebuilt sub-views: the normal product view,
 * an empty view and an invisible view. dataChanged maps the data's State to a state name. For
 * Normal it first forwards the data to the normal view, so that view holds the product when shown.
 * Any other state, or null data, selects Unvisible. NormalState is exposed so transitions can move
 * its view.
 */
namespace Brirerix.gui.controls.serialCrafting
{
	using utils = Brirerix.gui.utils;
	using stateMachine = Brirerix.controller.behaviors.stateMachine;
	using comp = Brirerix.gui.comp.serialCrafting;

	public class UISerialCraftStoreRenderer : UiMediatorComposite<UISerialCraftStoreData, comp.CompSerialCraftStoreRenderer>
	{
		public class States
		{
			public const string Normal = "Normal";
			public const string Empty = "Empty";
			public const string Unvisible = "Unvisible";
		}

		[Mivotix.Di.Inject]
		public utils.UIBuilder UIBuilder;

		[Mivotix.Di.Inject]
		public utils.UIBehaviorBuilder UIBehaviorBuilder;

		private UISerialCraftStoreNormal _normalState;
		private UIMediator _emptyState;
		private UIMediator _unvisibleState;

		private stateMachine.StateMachine _stateMachine;

		public UISerialCraftStoreRenderer () {}

		public UISerialCraftStoreNormal NormalState {
			get {
				return _normalState;
			}
		}

		public stateMachine.StateMachine StateMachine {
			get {
				return _stateMachine;
			}
		}

		protected override void init ()
		{
			base.init();

			_normalState = UIBuilder.BuildProto<UISerialCraftStoreNormal>(View.NormalPrefab);
			_emptyState  = UIBuilder.BuildProto<UIMediator>(View.EmptyPrefab);
			_unvisibleState  = UIBuilder.BuildProto<UIMediator>(View.UnvisiblePrefab);
			_stateMachine = UIBehaviorBuilder.BuildStateMachine(this, true);
			UIBehaviorBuilder.AddUIState(StateMachine, States.Normal, NormalState);
			UIBehaviorBuilder.AddUIState(StateMachine, States.Empty, _emptyState);
			UIBehaviorBuilder.AddUIState(StateMachine, States.Unvisible, _unvisibleState);
		}

		public override void dataChanged ()
		{
			base.dataChanged();
			if(Data != null)
			{
				switch(Data.State)
				{
					case UISerialCraftStoreData.States.Empty:
						StateMachine.ChangeState(States.Empty);
						break;
					case UISerialCraftStoreData.States.Normal:
						NormalState.Data = Data;
						StateMachine.ChangeState(States.Normal);
						break;
					default:
						StateMachine.ChangeState(States.Unvisible);
						break;
				}
				// Each slot's button gets an object key built from its slot index, whatever state
				// the slot is in.
				View.Btn.SetObjectKey(UILinks.CRAFT_READY_SLOT + Data.SlotIndex);
			}
			else
			{
				StateMachine.ChangeState(States.Unvisible);
			} 
		}
	}

}
