/*
 * Registers one asset bundle that is stored in Resources as a text asset, so later asset loads can
 * find it in the shared bundle table. GetPhaseKey maps a bundle name to a progress phase key.
 * execute resolves the variant bundle name and skips the work when nothing applies; otherwise it
 * reads the bytes, builds the bundle and stores it under the bundle's own name. The command
 * completes in every branch, including when the asset is missing.
 */
using Glib.commands;

namespace Brirerix.initApp
{
    public class ComInitLoadResourcesBundle : ProgressCommand
    {
        public string AssetBundleName = string.Empty;
        public ComInitLoadResourcesBundle()
        {
        }

        /// <summary>
        /// Unknown names, including an empty one, fall through to the default key: "sound" gives
        /// "LoadSounds", while "music" gives "LoadingDefault".
        /// </summary>
        public static string GetPhaseKey(string bundleName)
        {
            switch (bundleName)
            {
                case "fon":
                    return "LoadBackground";
                case "sound":
                    return "LoadSounds";
                case "animations":
                    return "LoadAnimations";
                case "icons_elements":
                    return "LoadIconElements";
                default:
                    return "LoadingDefault";
            }
        }

        public override void execute()
        {
            base.execute();
            string assetBundleName = Brirerix.gui.utils.BundleVariants.GetBundleNameWithVariant(AssetBundleName);

            // The check skips loading when bundles are not embedded in Resources, when no name was
            // set, or when the variant name is already registered. The registry check also stops a
            // second run from adding a duplicate key.
            if (!Settings.IncludeAssetBundlesInResources 
                || AssetBundleName == string.Empty
                || Brirerix.Glib.assets.AssetsInstance.AssetProxy.Bundles.ContainsKey(assetBundleName))
            {
                _execute_complete();
                return;
            }

            // The path is "Bundles/" plus the variant name. A missing asset gives null, and the ?.
            // then leaves the bytes null instead of throwing.
            var bundleAsset = UnityEngine.Resources.Load<UnityEngine.TextAsset>("Bundles/" + assetBundleName);
            var bytesFromAsstet = bundleAsset?.bytes;

            if(bytesFromAsstet != null)
            {
                var bundle = UnityEngine.AssetBundle.LoadFromMemory(bytesFromAsstet);
                Brirerix.Glib.assets.AssetsInstance.AssetProxy.Bundles.Add(bundle.name, bundle);
                if (Settings.USE_LOG)
                {
                    UnityEngine.Debug.Log($"Load bundle succes bundleName={assetBundleName}");
                }
                _execute_complete();
            }
            else
            {
                // A missing asset is only logged, and completion still fires so the init chain
                // moves on.
                UnityEngine.Debug.LogError($"Load bundle from resources is corrupted. AssetBundleName={assetBundleName}");
                _execute_complete();
            }
        }
    }
}
