/*
 * Holds three prefab GameObjects for the force, skip and start button variants. Validate asserts
 * all three, then calls base.Validate.
 */
namespace Brirerix.gui.comp.box.boxes {
    public class CompBoxStates : UIComp
    {
        [UnityEngine.SerializeField] public UnityEngine.GameObject ForcePrefab;
        [UnityEngine.SerializeField] public UnityEngine.GameObject SkipPrefab;
        [UnityEngine.SerializeField] public UnityEngine.GameObject StartPrefab;

        public override void Validate()
        {
            AssertNotNull(ForcePrefab, "ForcePrefab");
            AssertNotNull(SkipPrefab, "SkipPrefab");
            AssertNotNull(StartPrefab, "StartPrefab");
            base.Validate();
        }
    }
}
