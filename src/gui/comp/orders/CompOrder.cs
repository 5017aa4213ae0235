/*
 * Holds one order entry's five state objects, WaitState, RespState, OrderAvailableState,
 * OrderNotAvailable and Empty, plus a renderer button; Validate checks all six references after
 * the base checks.
 */
using UnityEngine;

namespace Brirerix.gui.comp.orders
{
	public class CompOrder : UIComp
	{
		[SerializeField]
		public GameObject WaitState;

		[SerializeField]
		public GameObject RespState;

		[SerializeField]
		public GameObject OrderAvailableState;

		[SerializeField]
		public GameObject OrderNotAvailable;

		[SerializeField]
		public GameObject Empty;


		/// <summary>
		/// The button is kept apart from the five state objects, which are plain GameObjects with
		/// no behavior here.
		/// </summary>
		[SerializeField]
		public GameButton RendererButton;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(WaitState, "WaitState");
			AssertNotNull(RespState, "RespState");
			AssertNotNull(OrderAvailableState, "OrderAvailableState");
			AssertNotNull(OrderNotAvailable, "OrderNotAvailable");


			AssertNotNull(Empty, "Empty");
			AssertNotNull(RendererButton, "RendererButton");
		}

	}

}
