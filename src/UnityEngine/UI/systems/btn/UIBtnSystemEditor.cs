/*
 * Every IUIBtnSystem member has an empty body: no key is registered, no sound played, no hint
 * behavior made, and no button Execute method or signal is called from here.
 */
using Brirerix.gui.comp;
using Brirerix.gui.controls.hints;
using UnityEngine.EventSystems;

namespace UnityEngine.UI.systems.btn
{
    /// <summary>
    /// No-op button system used by the editor manager; buttons are left as authored.
    /// </summary>
    public class UIBtnSystemEditor : IUIBtnSystem
    {
        /// <summary>
        /// No state is kept, so Init and DestroySystem can run in any order, any number of times.
        /// </summary>
        public void Init() { }
        public void DestroySystem() { }
        public void PointerEnter(GameButton gameButton, PointerEventData eventData) { }
        public void PointerExit(GameButton gameButton, PointerEventData eventData) { }
        public void PointerUp(GameButton gameButton, PointerEventData eventData) { }
        public void PointerDown(GameButton gameButton, PointerEventData eventData) { }
        public void PointerClick(GameButton gameButton, PointerEventData eventData) { }
        public void DestroyBtn(GameButton gameButton) { }
        public void InitBtn(GameButton gameButton) { }
        public void ChangeObjectKey(GameButton gameButton, string newKey) { }
        public void UpdateHintData(GameButton btn, HintData _hintData) { }
        public void CloseHint(GameButton btn) { }
    }
}
