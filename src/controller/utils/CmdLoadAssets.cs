/*
 * Loads a list of asset links in parallel, adding one loader from ProcessBuilder for each distinct
 * asset Key. The parallel base class returns those loaders to ProcessStore on reset.
 */
using System.Collections.Generic;
using Brirerix.gui.utils;
using Brirerix.Glib.utils.commands;
using Mivotix.Di;
using Hash = System.Collections.Hashtable;


namespace Brirerix.controller.utils
{
    class CmdLoadAssets : AsyncComParallelAdv<IAsyncCom>
    {
        [Inject] public ProcessBuilder ProcessBuilder;

        List<AssetLink> _assets;

        public CmdLoadAssets()
        {
        }

        public CmdLoadAssets Init(List<AssetLink> assets)
        {
            _assets = assets;
            return this;
        }
        

        protected override void _addCommands()
        {
            base._addCommands();
            Dictionary<string, bool> bundleCount = new Dictionary<string, bool>();
            // A null or empty list adds no loaders.
            if (_assets != null && _assets.Count > 0) {
                foreach (AssetLink asset in _assets)
                {
                    string key = asset.Key;
                    // Links that share a Key are loaded once; for example, three links where two
                    // share a Key add two loaders.
                    if (!bundleCount.ContainsKey(key))
                    {
                        bundleCount[key] = true;
                        Add(ProcessBuilder.GetAssetLoader(asset));
                    }
                }
            }
        }
    }
}
