/*
 * Loads the background and foreground prefabs from the "fon" bundle variant, places each under the
 * "world" UI layer at iso cell 100,100, and completes once both are placed. Both loads start
 * together. Each callback sets its flag before instantiating, so whichever arrives second triggers
 * completion and a timing log.
 */
using Glib.commands;
using Brirerix.assets;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.locations;
using Brirerix.logSystem;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.initApp
{
    public class ComInitBackground : ProgressCommand
    {
        [Inject]
        public UILayerManager UiLayerManager;
        [Inject]
        public LogFacade LogFacade;
        [Inject]
        public IAssetsLoader AssetsLoader;

        /// <summary>
        /// Each flag is set before initGround, so the second callback sees both flags true.
        /// </summary>
        bool _bgLoaded;
        bool _fgLoaded;
        string _bundleName;
        /// <summary>
        /// Start time for the total duration. _instantiatePrefabTime separately sums only the
        /// instantiate and placement time of both prefabs.
        /// </summary>
        float _startTime;
        float _instantiatePrefabTime;

        public ComInitBackground()
        {

        }

        public override void execute()
        {
            base.execute();
            _startTime = Time.realtimeSinceStartup;
            _bundleName = BundleVariants.GetBundleNameWithVariant("fon");

            AssetsLoader.LoadAsset<GameObject>(_bundleName, "background", onBgLoaded, onErrored);
            AssetsLoader.LoadAsset<GameObject>(_bundleName, "foreground", onFgLoaded, onErrored);
        }

        private void onFgLoaded()
        {
            _fgLoaded = true;
            initGround(AssetsLoader.GetAsset(_bundleName, "foreground"));
        }

        private void onBgLoaded()
        {
            _bgLoaded = true;
            initGround(AssetsLoader.GetAsset(_bundleName, "background"));
        }

        /// <summary>
        /// A load error is only logged; its flag stays false, so this path does not complete the
        /// command.
        /// </summary>
        private void onErrored(string errorMessage)
        {
            LogFacade.AppError(LogLibrary.AppErrorId.BackgroundLoad, errorMessage);
        }

        private void initGround(GameObject prefab)
        {
            float t1 = Time.realtimeSinceStartup;
            var bg = GameObject.Instantiate(prefab);
            var gg = UiLayerManager.GetLayerTransform("world");
            // The prefab is parented to the world layer first, so the localPosition set next is
            // relative to that layer.
            bg.transform.parent = gg.transform;
            bg.transform.localPosition = GameGrid.IsoCellToMapCoors(100,100);
            bg.SetActive(true);
            _instantiatePrefabTime += (Time.realtimeSinceStartup - t1);

            // For example, if the background arrives first, _bgLoaded is true and _fgLoaded false,
            // so nothing completes; the foreground callback then completes the command.
            if (_bgLoaded && _fgLoaded)
            {
                Debug.Log(string.Format("ComInitBackground totalTime:{0} instantiatePrefabTime:{1}", Time.realtimeSinceStartup - _startTime, _instantiatePrefabTime));
                _execute_complete();
            } 
        }

    }
}
