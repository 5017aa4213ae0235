/*
 * Extends CompBubble with two message parts, background and foreground images, two hero containers
 * and a BlackHoleRenderer. It declares no Validate of its own, so the inherited
 * CompBubble.Validate is the one that runs.
 */
using Brirerix.utils.shapeGfx;
namespace Brirerix.gui.comp.bubble {
    public class CompBubbleWithHeroes : CompBubble
    {
        [UnityEngine.SerializeField] public CompBubbleMessage Message1;
        [UnityEngine.SerializeField] public CompBubbleMessage Message2;
        [UnityEngine.SerializeField] public CompImage Bg;
        [UnityEngine.SerializeField] public CompImage Fg;
        [UnityEngine.SerializeField] public UnityEngine.GameObject Hero1Container;
        [UnityEngine.SerializeField] public UnityEngine.GameObject Hero2Container;
        [UnityEngine.SerializeField] public BlackHoleRenderer Hole;
    }
}
