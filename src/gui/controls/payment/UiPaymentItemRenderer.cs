/*
 * List renderer for one payment item. A virtual child and a Google child are states of a state
 * machine. On each dataChanged it looks up the good's info, passes Data to the child that matches
 * its Type and switches to that state. When the good info is null, the current state and both
 * children stay unchanged.
 */
using System;
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.gui.behaviours;
using Brirerix.gui.comp.payment;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using Brirerix.model.proxy.payment;
using Mivotix.Di;

namespace Brirerix.gui.controls.payment
{
	public class UiPaymentItemRenderer : UiMediatorComposite<int, CompPaymentItemRenderer>
	{
		[Inject] public PayProxy PayProxy;
		[Inject] public UIBuilder UIBuilder;
		[Inject] public UIBehaviorBuilder UIBehaviorBuilder;

		private UiPaymentItemVirtual _virtual;
		private UiPaymentItemGoogleApp _googleApp;
		private StateMachine _stateMachine;

		public UiPaymentItemRenderer()
		{
		}

		private static class States
		{
			public const string GOOGLE_APP = "GOOGLE_APP";
			public const string VIRTUAL = "VIRTUAL";
		}


		public override void dataChanged()
		{
			base.dataChanged();
			_validateData(false);
		}

		/// <summary>
		/// Type 2 selects the Google item and type 1 the virtual item; any other type throws
		/// ArgumentException. Data is set on the child before the state changes, and dataChanged
		/// passes false for useTransition.
		/// </summary>
		private void _validateData(bool useTransition)
		{
			PayGoodInfoBase goodInfo = PayProxy.GetPayGoodInfo(Data, false);
			if (goodInfo != null)
			{
				switch (goodInfo.Type)
				{
					case 2:
						_googleApp.Data = Data;
						_stateMachine.ChangeState(States.GOOGLE_APP, useTransition);
						break;
					case 1:
						_virtual.Data = Data;
						_stateMachine.ChangeState(States.VIRTUAL, useTransition);
						break;
					default:
						throw new ArgumentException("Unknown type! goodInfo.Type=" + goodInfo.Type);
				}
			}
		}

		/// <summary>
		/// Both children are built from their prefabs and registered as states here, so they exist
		/// before the first dataChanged routes Data to one of them.
		/// </summary>
		protected override void init()
		{
			base.init();
			_virtual = UIBuilder.BuildProto<UiPaymentItemVirtual>(View.PrefabVirtual);
			_googleApp = UIBuilder.BuildProto<UiPaymentItemGoogleApp>(View.PrefabGoogleApp);

			_stateMachine = UIBehaviorBuilder.BuildStateMachine(this);
			UIBehaviorBuilder.AddUIState(_stateMachine, States.VIRTUAL, _virtual);
			UIBehaviorBuilder.AddUIState(_stateMachine, States.GOOGLE_APP, _googleApp);
		}
	}
}
