/*
 * Holds one animal slot renderer's six alternative state prefabs: empty, buy, hungry, progress,
 * ready and transition. It also holds a collider rect and the slot button.
 */
using UnityEngine;

namespace Brirerix.gui.comp.animal
{
    public class CompAnimalRenderer : UIComp
    {

        [SerializeField]
        public GameObject PrefabEmpty;

        [SerializeField]
        public GameObject PrefabBuy;

        [SerializeField]
        public GameObject PrefabHungry;

        [SerializeField]
        public GameObject PrefabProgress;

        [SerializeField]
        public GameObject PrefabReady;

        [SerializeField]
        public GameObject PrefabTransition;

        [SerializeField]
        public RectTransform Collider;

        [SerializeField]
        public GameButton RendererBubtton;

		/// <summary>
		/// Base checks run first, then all eight references are asserted by name.
		/// </summary>
		public override void Validate()
		{
		    base.Validate();

            AssertNotNull(PrefabEmpty, "PrefabEmpty");
            AssertNotNull(PrefabBuy, "PrefabBuy");
            AssertNotNull(PrefabHungry, "PrefabHungry");
            AssertNotNull(PrefabProgress, "PrefabProgress");
            AssertNotNull(PrefabReady, "PrefabReady");
            AssertNotNull(PrefabTransition, "PrefabTransition");
            AssertNotNull(Collider, "Collider");
            AssertNotNull(RendererBubtton, "RendererBubtton");
		}
    }

}
