/*
 * Holds one icon image and checks it with AssertNotNull before calling base.Validate.
 */
namespace Brirerix.gui.comp.box.boxes {
    public class CompBoxState : UIComp
    {
        [UnityEngine.SerializeField] public CompImage Icon;

        public override void Validate()
        {
            AssertNotNull(Icon, "Icon");
            base.Validate();
        }
    }
}
