/*
 * Runs application startup as one ordered chain of steps and reports its progress. execute builds
 * a ComSeqProgress, adds config loading, login, data loading, UI, module, bundle and tutorial
 * steps in a fixed order, and runs it. Some steps are added only when Settings flags allow. Start
 * and completion of each inner step are timed through DurationService, and overall progress goes
 * to the TaskWeightControl given to Init. When the sequence finishes, this command completes.
 */
using Mivotix.Di;
using Brirerix.app.cmds;
using Brirerix.modules.profileOptions;
using Brirerix.modules.resource;
using Brirerix.inputs;
using Brirerix.utils;
using Brirerix.net.bridge;
using Brirerix.locations.cmds;
using Brirerix.locations;
using Brirerix.userData;
using Brirerix.controller.pay;
using Brirerix.controller.mailbox;
using Brirerix.objects;
using Brirerix.controller.storageCounter;
using System;
using System.Collections.Generic;
using Glib.crypto;
using Brirerix.confs.addrInfo;
using Brirerix.confs.utils;
using Brirerix.Glib.assets;
using Glib.commands;
using Glib.utils.commands;
using Brirerix.animations.view;
using Brirerix.controller.storage;
using Brirerix.controller.google;
using Glib.utils.loader;
using UnityEngine;

using Brirerix.controller;

namespace Brirerix.initApp
{
    public class CmdInitApp : AsyncCommand
	{
        [Inject]
        public IInjector Injector;

        [Inject]
        public ProfileOptions ProfileOptions;

		[Inject]
		public IGameWorldInteractive GameWorldInteractive;

        [Inject]
        public AppContext AppContext;

        [Inject]
        public AppProxy AppProxy;

        [Inject]
        public INetBridge_Utils SrvUtils;

        [Inject]
        public ILocationModule LocationModule;

        [Inject]
        public ILocationCmds LocationCmds;

		/// <summary>
		/// Supplies the step that fetches the server list, added just before the login step.
		/// </summary>
		private FactoryGetServersCommand comGetServersFactory = new FactoryGetServersCommand();
        /// <summary>
        /// Set by Init; onProgress writes to it, so Init must be called before execute.
        /// </summary>
        private TaskWeightControl _weightControl;
        private ComSeqProgress initCom;

        [Inject]
        public UserProxy UserProxy;

        [Inject]
        public MailboxCmds MailboxCmds;

        [Inject]
        public CalculateProccesDurationService DurationService;

        public CmdInitApp()
		{
		}

        /// <summary>
        /// Returns the command itself so it can be created and handed on in one expression.
        /// </summary>
        public ICommand Init(TaskWeightControl weightControl)
        {
            _weightControl = weightControl;
            return this;
        }

		public override void execute()
		{
			base.execute ();

            initCom = new ComSeqProgress();
            // The sequence is injected before steps are added so its own dependencies are in
            // place.
            Injector.InjectInto(initCom);

            // Each inner step's phase key starts and stops a DurationService timer with the same
            // key.
            initCom.InnerCommandStart.add(onInnerCommandStart);
            initCom.InnerCommandComplete.add(onInnerCommandComplete);

            // Steps run strictly in the order added. The config manifest is loaded before configs
            // are parsed, and the server list is fetched before the login step.
            initCom.Add(new CmdConfigureGoogle() { ProgressPhase = ProgressPhaseKey.FactoryMethod("ConfigureGoogle") });
            initCom.Add(new CmdLoadConfigManifest() { ProgressPhase = ProgressPhaseKey.FactoryMethod("ConfigManifest") });
            // Plain methods are wrapped in ComInitFunc so they appear as named progress phases
            // between the command steps.
            initCom.Add(CreateInitFunc("SetupPixelDragThreshold").Set(SetupPixelDragThreshold));
            initCom.Add(CreateInitFunc("CenterOnCell").Set(CenterOnCell));
            initCom.Add(new ComGetPlayerPrefs() { ProgressPhase = ProgressPhaseKey.FactoryMethod("GetPlayerPrefs") });
            initCom.Add(new ComGetUserPid() { ProgressPhase = ProgressPhaseKey.FactoryMethod("GetUserPid") });
            initCom.Add(new CmdParseConfigs() { ProgressPhase = ProgressPhaseKey.FactoryMethod("ParseConfigs") });
            initCom.Add(comGetServersFactory.CreateCommand());
            initCom.Add(new ComServerAuth() { ProgressPhase = ProgressPhaseKey.FactoryMethod("Login") });
            initCom.Add(new CmdParseTextSource() { ProgressPhase = ProgressPhaseKey.FactoryMethod("ParseText") });
            initCom.Add(new ComGetUserLocationData() { ProgressPhase = ProgressPhaseKey.FactoryMethod("GetLocationData") });
            initCom.Add(new InitUIMng() { ProgressPhase = ProgressPhaseKey.FactoryMethod("InitUI") });
            initCom.Add(new ComInitResourceModule() { ProgressPhase = ProgressPhaseKey.FactoryMethod("InitResourceModule") });
            initCom.Add(new ComInitStorageModule() { ProgressPhase = ProgressPhaseKey.FactoryMethod("InitStorage") });
            initCom.Add(new ComInitShopNoticeProxy() { ProgressPhase = ProgressPhaseKey.FactoryMethod("InitShopNoticeProxy") });
            initCom.Add(CreateInitFunc("InitUnityPurchasing").Set(InitUnityPurchasing));
            initCom.Add(CreateInitFunc("ConfigurateObjectCache").Set(ConfigurateObjectCache));
            initCom.Add(new InitModules() { ProgressPhase = ProgressPhaseKey.FactoryMethod("InitModules") });
            initCom.Add(CreateInitFunc("AuthComplete").Set(InitAuthComplete));
            initCom.Add(CreateInitFunc("RestoreUserZoom").Set(RestoreUserZoom));

            // These Settings flags are read when execute runs, so they decide which steps exist
            // for this run.
            if (Settings.FenceObjectsEnable)
            {
                initCom.Add(CreateInitFunc("InitFenceManager").Set(() => Injector.GetInstance<IFenceManager>().Init()));
            }

            initCom.Add(new PreloadBundles() { ProgressPhase = ProgressPhaseKey.FactoryMethod("PreloadBundles") });
            // One load step per bundle name in BundleKeys.BundlesFromApk, each with its own phase
            // key.
            foreach (var assetBundleName in BundleKeys.BundlesFromApk)
            {
                initCom.Add(new ComInitLoadResourcesBundle() { AssetBundleName = assetBundleName, ProgressPhase = ProgressPhaseKey.FactoryMethod(ComInitLoadResourcesBundle.GetPhaseKey(assetBundleName)) });
            }

            if (Settings.BackgroundEnabled)
            {
                initCom.Add(new ComInitBackground() {ProgressPhase = ProgressPhaseKey.FactoryMethod("InitBackground")});
            }
            if (Settings.LocationEnabled)
            {
                initCom.Add(CreateInitFunc("InitLocation").Set(InitLocation));
            }
            initCom.Add(CreateInitFunc("MailboxLoadMessages").Set(MailboxCmds.LoadMessages));

            // Modules are activated after location, mail and bundle steps and before the UI is
            // created.
            initCom.Add(new ActivateModules() { ProgressPhase = ProgressPhaseKey.FactoryMethod("ActivateModules") });
            initCom.Add(new InitLevelUpControl() { ProgressPhase = ProgressPhaseKey.FactoryMethod("InitLevelUpControl") });
            initCom.Add(new PreloadAtlasBundles() { ProgressPhase = ProgressPhaseKey.FactoryMethod("PreloadAtlasBundles") });
            initCom.Add(new CreateUI() { ProgressPhase = ProgressPhaseKey.FactoryMethod("CreateUI") });
            initCom.Add(new ComPrepareTutorials() { ProgressPhase = ProgressPhaseKey.FactoryMethod("PrepareTutorials") });
            initCom.Add(CreateInitFunc("InitResourceViewStoreActualizer").Set(() => Injector.InstantiateUnmapped<ResourceViewStoreActualizer>().Init()));
            initCom.Add(new ComInitAppCompleted() { ProgressPhase = ProgressPhaseKey.FactoryMethod("AppComplete") });
            // Handlers are attached before execute so no finish or progress event from the
            // sequence is missed.
            initCom.finish.addOnce(complete);
            initCom.ON_PROGRESS.Add(onProgress);
            initCom.execute();
        }

        /// <summary>
        /// Stops the timer for the step whose key just completed.
        /// </summary>
        private void onInnerCommandComplete(ProgressPhaseKey key)
        {
            DurationService.CompleteProccess(key.Key);
        }

        private void onInnerCommandStart(ProgressPhaseKey key)
        {
            DurationService.StartProccess(key.Key);
        }

        /// <summary>
        /// Copies the sequence's current phase into AppProxy and forwards the current/total counts
        /// to the weight control.
        /// </summary>
        private void onProgress(int current, int total)
        {
            AppProxy.CurrentProccesKey = initCom.ProgressPhase;
            _weightControl.SetTaskProgress(current, total);
        }

        /// <summary>
        /// The progress handler is removed before completion, so later progress events from the
        /// sequence no longer reach the weight control.
        /// </summary>
        private void complete()
        {
            initCom.ON_PROGRESS.Remove(onProgress);

            _execute_complete();
        }

        /// <summary>
        /// Progress step that runs one Action synchronously and completes right after it returns.
        /// </summary>
        public class ComInitFunc : ProgressCommand
        {
            private Action _func;
            public ComInitFunc() : base()
            {
            }

            public ComInitFunc SetStartLog(string msg)
            {
                start_log = msg;
                return this;
            }


            /// <summary>
            /// Set must be called before execute. It also zeroes nw and _total.
            /// </summary>
            public ComInitFunc Set(Action func)
            {
                _func = func;
                nw = 0;
                _total = 0;
                return this;
            }

            /// <summary>
            /// The action runs inside the step, and completion is signalled only after it returns.
            /// </summary>
            public override void execute()
            {
                base.execute();
                _func();
                _execute_complete();
            }
        }

        private void InitUnityPurchasing()
        {
            AppContext.Purchaser.InitializePurchasing(Injector);
        }

        /// <summary>
        /// The stored initial location data is cleared before being passed on, so it is handed to
        /// LocationCmds only once.
        /// </summary>
        private void InitLocation()
        {
            MapData loc = LocationModule.InitialUserLocationData;
            LocationModule.InitialUserLocationData = null;
            LocationCmds.Set(UserProxy.Gid, loc);
        }

        private void InitAuthComplete()
        {
            SrvUtils.AuthComplete(-1, -1);
        }

        /// <summary>
        /// Uses the zoom saved in profile options if one is set, otherwise the configured initial
        /// zoom.
        /// </summary>
        private void RestoreUserZoom()
        {
            if (ProfileOptions.Zoom.ZoomIsSet) {
                GameWorldInteractive.SetCameraZoom(ProfileOptions.Zoom.Zoom);
            }
            else {
                GameWorldInteractive.SetCameraZoom(AppContext.ZoomSettings.ZoomInit);
            }
        }

        /// <summary>
        /// Moves the world by the offset between the world centre point and the configured cell's
        /// map point. Example: centre (10,0,0) and cell (4,0,0) shift the world by (6,0,0).
        /// </summary>
        private void CenterOnCell() {
            ZoomSettings settings = AppContext.ZoomSettings;
            Vector3 cellPos = GameGrid.IsoCellToMapCoors(settings.CenterCellX, settings.CenterCellY);
            GameWorldInteractive.SetWorldPosition((GameWorldInteractive.GetWorldPosition() + (GameWorldInteractive.GetWorldCenterPoint() - cellPos)));
        }

        private void SetupPixelDragThreshold() {
            //мм*dpi=пикселей
            //t mm *dpi/25.4 = px; 
            float milimetr = AppContext.ZoomSettings.EventSystemPixelDragThreshold * 0.1f;
            // The threshold value is multiplied by 0.1, divided by 2.54 and multiplied by dpi,
            // then truncated. Example: 5 at 320 dpi gives 0.5/2.54*320 = 62.99, stored as 62.
            // Unity reports dpi 0 when unknown, which gives 0.
            AppContext.EventSystem.pixelDragThreshold = (int)(Screen.dpi*(milimetr / 2.54f));
        }

        /// <summary>
        /// Both singleton caches are pointed at the same AppContext.ObjectCache.
        /// </summary>
        private void ConfigurateObjectCache() {
            OutlineCache.GetInstance().ObjectCache = AppContext.ObjectCache;
            GafAnimationCache.GetInstance().ObjectCache = AppContext.ObjectCache;
        }
		/// <summary>
		/// The progress message becomes the step's phase key, used by the duration timers and
		/// progress reporting.
		/// </summary>
		private ComInitFunc CreateInitFunc(string progressMessage) {
            return new ComInitFunc() {
                ProgressPhase = ProgressPhaseKey.FactoryMethod(progressMessage)
            };
        }
    }
}
