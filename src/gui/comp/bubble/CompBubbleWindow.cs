/*
 * Binds a root window with seven bubble layout objects for no heroes, one hero and two heroes,
 * some with image or black hole variants, plus a next button. Validate runs the base check, then
 * passes BtnNext and every bubble object to AssertNotNull, eight references in all.
 */
namespace Brirerix.gui.comp.bubble {
    public class CompBubbleWindow : CompRoot
    {
        [UnityEngine.SerializeField] public UnityEngine.GameObject BubbleNoHeroes;
        [UnityEngine.SerializeField] public UnityEngine.GameObject BubbleNoHeroesImage;
        [UnityEngine.SerializeField] public UnityEngine.GameObject BubbleOneHero;
        [UnityEngine.SerializeField] public UnityEngine.GameObject BubbleOneHeroBlackHole;
        [UnityEngine.SerializeField] public UnityEngine.GameObject BubbleOneHeroBlackHoleFace;
        [UnityEngine.SerializeField] public UnityEngine.GameObject BubbleOneHeroImage;
        [UnityEngine.SerializeField] public UnityEngine.GameObject BubbleTwoHeroes;
        /// <summary>
        /// BtnNext is held by the window itself rather than inside any of the bubble object fields,
        /// so it is a single reference apart from all seven bubble layouts.
        /// </summary>
        [UnityEngine.SerializeField] public GameButton BtnNext;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(BtnNext, "BtnNext");
            AssertNotNull(BubbleNoHeroes, "BubbleNoHeroes");
            AssertNotNull(BubbleNoHeroesImage, "BubbleNoHeroesImage");
            AssertNotNull(BubbleOneHero, "BubbleOneHero");
            AssertNotNull(BubbleOneHeroBlackHole, "BubbleOneHeroBlackHole");
            AssertNotNull(BubbleOneHeroBlackHoleFace, "BubbleOneHeroBlackHoleFace");
            AssertNotNull(BubbleOneHeroImage, "BubbleOneHeroImage");
            AssertNotNull(BubbleTwoHeroes, "BubbleTwoHeroes");
        }
    }
}
