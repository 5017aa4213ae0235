/*
 * Common root for windows and popups, holding a close button and an override canvas, one per
 * GameObject.
 */
using DG.Tweening;
using UnityEngine;

namespace Brirerix.gui.comp {

    [AddComponentMenu("Game/CompRoot")]
    [DisallowMultipleComponent]
    public class CompRoot : UIComp {
        [SerializeField] public GameButton BtnClose;
        [SerializeField] public Canvas OverrideCanvas;
    }
}
