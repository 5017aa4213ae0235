/*
 * Settings for one pickout: start and end targets, a tween duration defaulting to 1, and an asset
 * name.
 */
namespace Brirerix.controller.pickout
{
    public class PickoutData
    {
        public IBoundsTarget StartTarget;
        public IBoundsTarget Target;
        public float TweenDuration = 1f;
        public string AssetName = "PickoutClick";

        public PickoutData()
        {
        }
    }
}
