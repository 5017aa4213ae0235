/*
 * Extends GameButton with two optional text references and exposes whichever one is set through a
 * single ICompText accessor.
 */
using UnityEngine.UI.systems.text;

namespace Brirerix.gui.comp {
    public class TextGameButton : GameButton {
        [UnityEngine.SerializeField] public TextAdv Text;
        [UnityEngine.SerializeField] public LocalizeText LocalizeText;

        /// <summary>
        /// Prefers Text over LocalizeText. With both assigned it returns Text, with only
        /// LocalizeText it returns that, and with neither it returns null, so callers must check
        /// the result.
        /// </summary>
        public ICompText GetText {
            get {
                if (Text != null) {
                    return Text;
                } else if (LocalizeText != null) {
                    return LocalizeText;
                }
                return null;
            }
        }
    }
}
