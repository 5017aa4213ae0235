/*
 * Root component of the map editor window holding cancel, rotate, to-storage, done and buy
 * buttons; Validate runs the base checks and then requires all five.
 */
using Brirerix.gui.comp.mapEditor;
using UnityEngine;

namespace Brirerix.gui.comp.mapEditor
{
    public class CompMapEditorWindow : CompRoot
    {
        [SerializeField] public GameButton CancelButton;
        [SerializeField] public GameButton RotateButton;
        [SerializeField] public GameButton ToStorageButton;
        [SerializeField] public GameButton DoneButton;
        /// <summary>
        /// Unlike the other four, the buy button is a CompButtonWithItemPointList rather than a
        /// plain GameButton.
        /// </summary>
        [SerializeField] public CompButtonWithItemPointList BuyButton;

        public override void Validate()
        {
            base.Validate();

            AssertNotNull(CancelButton, nameof(CancelButton));
            AssertNotNull(RotateButton, nameof(RotateButton));
            AssertNotNull(ToStorageButton, nameof(ToStorageButton));
            AssertNotNull(DoneButton, nameof(DoneButton));
            AssertNotNull(BuyButton, nameof(BuyButton));
        }
    }
}
