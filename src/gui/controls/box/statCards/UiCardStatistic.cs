/*
 * Statistics card that shows one of three prebuilt faces through a state machine. Null data gets
 * the empty face, type 5 the academy face, and type 6 throws. Every other type gets the element
 * face. The chosen face receives the item before the switch, every switch uses a transition, and
 * the builder class lets a list create one card per item.
 */
using System;
using Mivotix.Di;
using Brirerix.gui.utils;
using Brirerix.gui.comp.box.statCards;
using Brirerix.gui.core;
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.items;
namespace Brirerix.gui.controls.box.statCards
{
	public class UiCardStatistic : UiMediatorComposite <ItemPoint, CompCardStat>
	{
		[Inject]
		public UIBuilder UIBuilder;
		[Inject]
		public UIBehaviorBuilder UIBehaviorBuilder;
		private StateMachine _stateMachine;
		private UiCardStatisticFaceAcademy _stateAcademy;
		private UiCardStatisticFaceElement _stateElement;
		private UIMediator _stateEmpty;
		private class States
		{
			public const string FACE_ACADEMY = "faceAcademy";
			public const string FACE_EMPTY = "faceEmpty";
			public const string FACE_ELEMENT = "faceElement";
		}
		
		public UiCardStatistic ()
		{

		}

		protected override void init ()
		{
			base.init ();
			_stateMachine = UIBehaviorBuilder.BuildStateMachine (this);
			_stateAcademy = UIBuilder.BuildProto<UiCardStatisticFaceAcademy>(View.FaceAcademy);
			_stateEmpty = UIBuilder.BuildProto(View.FaceEmpty);
			_stateElement = UIBuilder.BuildProto<UiCardStatisticFaceElement>(View.FaceElement);

			UIBehaviorBuilder.AddUIState (_stateMachine, States.FACE_ACADEMY, _stateAcademy);
			UIBehaviorBuilder.AddUIState (_stateMachine, States.FACE_ELEMENT, _stateElement);
			UIBehaviorBuilder.AddUIState (_stateMachine, States.FACE_EMPTY, _stateEmpty);
		}

		public override void dataChanged ()
		{
			base.dataChanged ();
			// Null entries come from the padding added by the statistics list, so they show the
			// empty face.
			if (Data == null) {
				_stateMachine.ChangeState (States.FACE_EMPTY, true);
			} else if (Data.type == 5) {
				_stateAcademy.Data = Data;
				_stateMachine.ChangeState (States.FACE_ACADEMY, true);
			} else if (Data.type == 6) {
				throw new Exception ("UICardStatistic decor card not supported");
			} else {
				_stateElement.Data = Data;
				_stateMachine.ChangeState (States.FACE_ELEMENT, true);
			}
		}
	}

	public class UICardStatisticBuilder:IUIBuilder<ItemPoint>
	{
		public UICardStatisticBuilder ()
		{

		}

		public UiMediator<ItemPoint> Build (ItemPoint data)
		{
			var ui = new UiCardStatistic();
			return ui;
		}
	}
}
