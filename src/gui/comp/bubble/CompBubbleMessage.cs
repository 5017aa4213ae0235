/*
 * Holds a title text and a description text and keeps UIComp's Validate unchanged.
 */
namespace Brirerix.gui.comp.bubble {
    public class CompBubbleMessage : UIComp {
        [UnityEngine.SerializeField] public LocalizeText Description;
        [UnityEngine.SerializeField] public LocalizeText Title;
    }
}
