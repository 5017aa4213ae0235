/*
 * Holds a localized count text and an image for a flag notification, and adds no Validate
 * override.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.gui.comp {
    [DisallowMultipleComponent]
    public class CompFlagNotif1 : UIComp {
        [SerializeField] public LocalizeText TxtCount;
        [SerializeField] public CompImage Image;
    }
}
