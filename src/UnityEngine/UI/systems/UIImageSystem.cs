/*
 * Gives each CompImage at most one active RuntimeImageUpdater and recycles finished updaters
 * through the _pull list. Validate calls made before Init are queued and replayed when Init runs.
 */
using Glib.utils;
using Brirerix.gui.comp;
using System.Collections.Generic;
using Mivotix.Di;

namespace UnityEngine.UI.systems
{
    public class UIImageSystem : IUIImageSystem
    {
        [Inject]
        public IInjector Injector;

        private bool _IsInited;

        /// <summary>
        /// Idle updaters that have been reset and are ready for reuse.
        /// </summary>
        private List<RuntimeImageUpdater> _pull = new List<RuntimeImageUpdater>();

        /// <summary>
        /// Updaters currently at work, keyed by the image they update; an entry is removed when its
        /// update completes.
        /// </summary>
        private Dictionary<CompImage, RuntimeImageUpdater> _proccesed = new Dictionary<CompImage, RuntimeImageUpdater>();

        private List<CompImage> _pendingValidate = new List<CompImage>();

        public void Init()
        {
            // The flag is set before the replay so that Validate processes each queued image
            // instead of adding it again to the list being iterated.
            _IsInited = true;
            foreach (var item in _pendingValidate)
            {
                Validate(item);
            }
            _pendingValidate.Clear();
        }

        public void DestroySystem()
        {
            Injector = null;

            foreach (var item in _pull)
            {
                item.Reset();
            }

            foreach (var item in _proccesed.Values)
            {
                item.Reset();
            }
            _proccesed.Clear();
            _pull.Clear();
            _IsInited = false;
            _pendingValidate.Clear();
        }

        public void Validate(CompImage image)
        {
            if (_IsInited == false)
            { _pendingValidate.Add(image); return; }
            RuntimeImageUpdater item = _proccesed.Get(image);
            if (item != null)
            {
                // If the running updater already targets the image's current asset key, nothing
                // restarts; otherwise the same updater is reset and pointed at the new asset.
                if (item.TargetAssetLink.IsEquals(image.AssetLink.Key)) { return; }
                item.Reset();
                item.Update(image, onImageUpdateComplete);
                return;
            }
            item = processFactory();
            _proccesed.Add(image, item);
            item.Update(image, onImageUpdateComplete);
        }


        private void onImageUpdateComplete(CompImage image, RuntimeImageUpdater proccess)
        {
            proccess.Reset();
            _proccesed.Remove(image);
            _pull.Add(proccess);
        }

        /// <summary>
        /// Takes the first idle updater, or creates one through the injector when the list is
        /// empty.
        /// </summary>
        private RuntimeImageUpdater processFactory()
        {
            RuntimeImageUpdater item = null;
            if (_pull.Count > 0)
            {
                item = _pull[0];
                _pull.RemoveAt(0);
                return item;
            }
            return Injector.InstantiateUnmapped<RuntimeImageUpdater>();
        }
    }
}
