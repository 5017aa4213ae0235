/*
 * Declares the contract for a button system, with setup and teardown for the whole system and for
 * each GameButton. Each of the five pointer events is forwarded with its event data. A button's
 * object key can be changed, and its hint can be updated or closed.
 */
using Brirerix.gui.comp;
using Brirerix.gui.controls.hints;
using UnityEngine.EventSystems;

namespace UnityEngine.UI.systems.btn
{
    public interface IUIBtnSystem
    {
        void Init();

        void DestroySystem();
        void PointerEnter(GameButton gameButton, PointerEventData eventData);
        void PointerExit(GameButton gameButton, PointerEventData eventData);
        void PointerUp(GameButton gameButton, PointerEventData eventData);
        void PointerDown(GameButton gameButton, PointerEventData eventData);
        void PointerClick(GameButton gameButton, PointerEventData eventData);
        /// <summary>
        /// Acts on a single button, whereas DestroySystem acts on the whole system.
        /// </summary>
        void DestroyBtn(GameButton gameButton);
        void InitBtn(GameButton gameButton);
        void ChangeObjectKey(GameButton gameButton, string newKey);
        void UpdateHintData(GameButton btn, HintData _hintData);
        void CloseHint(GameButton btn);
    }
}
