/*
 * Binds one box renderer: four prefab objects named Empty, Static, Process and Ready, a
 * CompBoxStates that holds the button prefabs, the renderer's GameButton, and a RectTransform
 * named PopupPoint. Validate asserts all seven references before calling base.Validate.
 */
using UnityEngine;

namespace Brirerix.gui.comp.box.boxes {
    public class CompBoxRenderer : UIComp
    {
        [SerializeField] public GameObject EmptyPrefab;
        [SerializeField] public GameObject StaticPrefab;
        [SerializeField] public GameObject ProcessPrefab;
        [SerializeField] public GameObject ReadyPrefab;
        [SerializeField] public CompBoxStates BoxBtnStates;
        [SerializeField] public GameButton RendererButton;
        [SerializeField] public RectTransform PopupPoint;

        public override void Validate()
        {
            AssertNotNull(EmptyPrefab, "EmptyPrefab");
            AssertNotNull(StaticPrefab, "StaticPrefab");
            AssertNotNull(ProcessPrefab, "ProcessPrefab");
            AssertNotNull(ReadyPrefab, "ReadyPrefab");
            AssertNotNull(BoxBtnStates, "BoxBtnStates");
            AssertNotNull(RendererButton, "RendererButton");
            AssertNotNull(PopupPoint, "PopupPoint");
            base.Validate();
        }
    }
}
