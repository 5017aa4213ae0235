namespace Brirerix.Glib.assets
{
    /// <summary>
    /// Request for the AssetBundleManifest: the asset AssetName in the bundle BundleName at Url.
    /// </summary>
    public class ManifestTask : LoadTask
    {
        public string Url;
        public string BundleName;
        public string AssetName;

        public ManifestTask()
        {
            Type = AssetTaskTypes.Manifest;
        }

        public override void Reset()
        {
            base.Reset();
            Url = null;
            BundleName = null;
            AssetName = null;
        }
    }
}
