namespace Brirerix.Glib.assets
{
    /// <summary>
    /// Request to load the scene AssetName from the bundle BundleName, replacing the open scenes
    /// or added to them.
    /// </summary>
    public class SceneTask : LoadTask
    {
        public string BundleName;
        public string AssetName;
        public string Key;
        public bool IsAdditive;

        public SceneTask()
        {
            Type = AssetTaskTypes.Scene;
        }

        public override void Reset()
        {
            base.Reset();
            BundleName = null;
            AssetName = null;
            Key = null;
            IsAdditive = false;
        }
    }
}
