/*
 * When the view-info manager has a non-empty default bundle key, the command waits for one audio
 * clip to load from the "sound" bundle before it completes. Otherwise it completes at once. The
 * clip is not kept here, and onLoaded only signals completion.
 */
using Glib.commands;
using Brirerix.assets;
using Brirerix.ov.info;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.initApp
{
    public class ComInitLoadSoundsBundle : ProgressCommand
    {
        [Inject]
        public IAssetsLoader AssetsManager;
        [Inject]
        public ObjectViewInfoManager ObjectViewInfoManager;
        public ComInitLoadSoundsBundle()
        {
        }

        public override void execute()
        {
            base.execute();

            if (!string.IsNullOrEmpty(ObjectViewInfoManager.DefaultBundleKey))
            {
                AssetsManager.LoadAsset<AudioClip>("sound", "music_brirerix_farm_1", onLoaded);
            }
            else
            {
                _execute_complete();
            }
        }

        void onLoaded()
        {
            _execute_complete();
        }
    }
}
