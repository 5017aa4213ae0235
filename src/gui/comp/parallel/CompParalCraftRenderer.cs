/*
 * Holds six state objects for one parallel-craft slot renderer, named for empty, buy, waiting,
 * progress, ready and unavailable, plus a collider area and a renderer button. Validate runs the
 * base checks and then checks all eight references.
 */
using UnityEngine;

namespace Brirerix.gui.comp.parallel
{
	public class CompParalCraftRenderer : UIComp
	{
		[SerializeField]
		public GameObject PrefabEmpty;

		[SerializeField]
		public GameObject PrefabBuy;

		[SerializeField]
		public GameObject PrefabWaiting;

		[SerializeField]
		public GameObject PrefabProgress;

		[SerializeField]
		public GameObject PrefabReady;

		[SerializeField]
		public GameObject PrefabUnavailable;

		/// <summary>
		/// Typed as a RectTransform, so it is a UI layout rectangle rather than a physics collider.
		/// </summary>
		[SerializeField]
		public RectTransform Collider;

		[SerializeField]
		public GameButton RendererButton;

		public override void Validate()
		{
			base.Validate();
			AssertNotNull(PrefabEmpty, "PrefabEmpty");
			AssertNotNull(PrefabBuy, "PrefabBuy");
			AssertNotNull(PrefabWaiting, "PrefabWaiting");
			AssertNotNull(PrefabProgress, "PrefabProgress");
			AssertNotNull(PrefabReady, "PrefabReady");
			AssertNotNull(PrefabUnavailable, "PrefabUnavailable");
			AssertNotNull(Collider, "Collider");

			AssertNotNull(RendererButton, "RendererButton");
		}

	}

}
