using Brirerix.confs.utils;
using Brirerix.Glib.assets;
using Brirerix.Glib.utils;
using org.osflash.signals;
using UnityEngine;

namespace Brirerix.assets
{
    /// <summary>
    /// Sets up the asset system at once: the asset commands tick with the given update signal, and bundles come
    /// from the asset bundle folder beside the data, cached under the temporary cache folder.
    /// </summary>
    public class ComAssetsConfigurate
    {
        private AppTickDispatcher _tick;

        public void Start(Signal update)
        {
            _tick = new AppTickDispatcher { UpdateSignal = update };
            _tick.Start();
            AssetsInstance.Init(_tick, new AssetProxy
            {
                BaseUrl = AppPath.RootAddress + Settings.asset_bundle_path + "/",
                ManifestBundleName = Settings.asset_bundle_path,
                Variant = Settings.Variant,
                CachePath = Application.temporaryCachePath + "/",
                DirectoryName = Settings.asset_bundle_path,
                IsLocalMode = Settings.IsEditor
            });
        }
    }
}
