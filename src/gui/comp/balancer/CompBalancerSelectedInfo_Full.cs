/*
 * Holds a single Description text and checks it with AssertNotNull before running base.Validate.
 */
namespace Brirerix.gui.comp.balancer {
    public class CompBalancerSelectedInfo_Full : UIComp
    {
        [UnityEngine.SerializeField] public LocalizeText Description;

        public override void Validate()
        {
            AssertNotNull(Description, "Description");
            base.Validate();
        }
    }
}
