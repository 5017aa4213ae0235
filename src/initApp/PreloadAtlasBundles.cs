/*
 * Preloads two sprite atlases, icon elements and UI, and completes once both report loaded. Each
 * AtlasLoader first looks up its atlas description. In builds with bundles embedded in Resources,
 * it then registers the atlas bundle from its text asset bytes if the shared bundle table lacks
 * it. After that it asks the asset loader for the SpriteAtlas and reports back through its
 * callbacks. Load errors go to the log facade with the bundle and atlas name.
 */
using Glib.commands;
using Brirerix.assets;
using Brirerix.confs.addrInfo;
using System;
using System.Collections.Generic;
using Brirerix.gui.utils;
using Mivotix.Di;

namespace Brirerix.initApp
{
    public class PreloadAtlasBundles : ProgressCommand
    {
        private int _count;

        // DI
        [Inject]
        public IAssetsLoader AssetManager;
        [Inject]
        public Brirerix.logSystem.LogFacade LogFacade;

        public PreloadAtlasBundles()
        {
        }

        public override void execute()
        {
            base.execute();

            List<AtlasLoader> atlases = new List<AtlasLoader>();

            atlases.Add(new AtlasLoader() { AtlasKeys = Atlases.IconsElements });
            atlases.Add(new AtlasLoader() { AtlasKeys = Atlases.UI });

            // _count is set before any Load starts, so a loader that finishes synchronously cannot
            // bring it to zero early. With 2 loaders, the first callback leaves 1 and the second
            // leaves 0, which completes the command.
            _count = atlases.Count;

            foreach (AtlasLoader loader in atlases)
            {
                loader.AssetManager = AssetManager;
                loader.OnComplete = onLoadComplete;
                loader.OnError = onLoadException;
                loader.Load();
            }
        }

        void onLoadException(AtlasLoader loader, string errorMessage)
        {
            // The message gives the bundle and the atlas name, then the error text on a new line.
            LogFacade.AppError(13, string.Format("{0},{1}\n{2}", loader.AtlasElements.Bundle, loader.AtlasElements.Name, errorMessage));
        }

        void onLoadComplete(AtlasLoader loader)
        {
            _count--;

            if (_count <= 0)
            {
                _execute_complete();
            }
        }

        private class AtlasLoader
        {
            public IAssetsLoader AssetManager;
            public string AtlasKeys;
            public Action<AtlasLoader> OnComplete;
            public Action<AtlasLoader, string> OnError;
            public Atlas AtlasElements;

            public void Load()
            {
                // The description is looked up first, so both the asset request and any error
                // message can use its bundle and name.
                AtlasElements = Atlases.GetAtlas(AtlasKeys);

                // Embedded bundles are registered only outside the editor; in the editor the asset
                // loader is called directly.
                if (global::Settings.IncludeAssetBundlesInResources  && !global::Settings.IsEditor)
                {
                    string assetBundleName = $"{Brirerix.confs.addrInfo.Atlases.GetAtlasBundleNameWithVariant(AtlasKeys)}";

                    if (!Brirerix.Glib.assets.AssetsInstance.AssetProxy.Bundles.ContainsKey(assetBundleName))
                    {
                        var bundleAsset = UnityEngine.Resources.Load<UnityEngine.TextAsset>("Bundles/" + assetBundleName);
                        // A missing text asset leaves the bytes null.
                        var bytesFromAsstet = bundleAsset != null ? bundleAsset.bytes : null;

                        if (bytesFromAsstet != null)
                        {
                            var bundle = UnityEngine.AssetBundle.LoadFromMemory(bytesFromAsstet);
                            // The bundle is stored under its own name in the shared table.
                            Brirerix.Glib.assets.AssetsInstance.AssetProxy.Bundles.Add(bundle.name, bundle);
                        }
                        else
                        {
                            // Without bytes the atlas request is not made, and the error callback
                            // is the only report.
                            onLoadException($"Load atlas bundles from resources is corrupted. Atlas Bundle Name = {assetBundleName}");
                            return;
                        }
                    }   
                }

                AssetManager.LoadAsset<UnityEngine.U2D.SpriteAtlas>(AtlasElements.Bundle, AtlasElements.Name,
                    onLoadComplete, onLoadException);
            }

            private void onLoadComplete()
            {
                // A callback that was not set is skipped.
                OnComplete?.Invoke(this);
            }

            private void onLoadException(string errorMessage)
            {
                OnError?.Invoke(this, errorMessage);
            }
        }
    }
}
