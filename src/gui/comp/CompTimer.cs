/*
 * Timer view holding either a TextAdv or a LocalizeText plus a TimeFormats choice, which defaults
 * to Short. It exposes whichever text is set through ICompText.
 */
using System.Diagnostics;
using Assets.Brirerix.Glib.glib.src.utils;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.systems.text;
using Debug = UnityEngine.Debug;


namespace Brirerix.gui.comp {
    [AddComponentMenu("Game/CompTimer")]
    [DisallowMultipleComponent]
    public class CompTimer : UIComp {
        public TextAdv Txt;
        public LocalizeText MeshProTxt;

        public TimeFormats format = TimeFormats.Short;

        /// <summary>
        /// Txt wins when both are set. Returns null when neither is set, so callers must check.
        /// </summary>
        public ICompText GetText {
            get {
                if (Txt != null) {
                    return Txt;
                }

                if (MeshProTxt != null) {
                    return MeshProTxt;
                }

                return null;
            }
        }
    }
}
