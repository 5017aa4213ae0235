/*
 * Binds a root popup with a description text and a CompTimer. Validate runs the base check first,
 * then asserts both.
 */
namespace Brirerix.gui.comp.box.boxes {
    public class CompBoxPopup : CompRoot
    {
        [UnityEngine.SerializeField] public LocalizeText Description;
        [UnityEngine.SerializeField] public CompTimer Timer;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(Description, "Description");
            AssertNotNull(Timer, "Timer");
        }
    }
}
