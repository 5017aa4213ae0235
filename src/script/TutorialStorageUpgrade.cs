/*
 * Runs a tutorial that guides the player through a first upgrade of an almost-full storage while
 * no storage has been upgraded. StartEventStorageUpgrade completes once the window of the recorded
 * storage, or of any full storage, is open or starts opening, and writes the chosen id into
 * StorageProxy.AlmostFullStorageId. UpgradeStorage reads that id back, brings the hero to the
 * building and opens its window. It switches the window's upgrade items off while the intro bubble
 * is shown, then waits for the upgrade on that storage. The items are switched back on after the
 * upgrade, or in destroy if the tutorial stops first.
 */
using System.Collections;
using Brirerix.gui;
using Brirerix.gui.controls.storage;
using Brirerix.gui.core;
using Brirerix.modules.storage.model;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.modules.resource;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.proccess.ui;
using Brirerix.script.scenario.common;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script
{
    class TutorialStorageUpgrade : TutorialAbstract
    {
        [Inject]
        public StorageProxy StorageProxy;

        [Inject]
        public StorageProxyProvider StoragePP;

        [Inject]
        public MainBubbleFct MainBubbleFct;

        [Inject]
        public UIRootMngProxy UIRootMngProxy;

        [Inject]
        public GuiSignals GuiSignals;

        [Inject]
        public ResourceSignals ResourceSignals;

        /// <summary>
        /// Hero object id fixed in the constructor and passed to initHero.
        /// </summary>
        private readonly int _heroObjId;

        /// <summary>
        /// Set once UpgradeStorage has resolved a storage; destroy relies on it to find the window.
        /// </summary>
        private string _windowUniKey;

        public TutorialStorageUpgrade()
        {
            _heroObjId = 817;
        }

        protected override IEnumerator execute()
        {
            yield return step(UpgradeStorage());
        }

        protected override void destroy()
        {
            // An empty key means the window was never targeted, so there are no upgrade items to
            // restore.
            if (!string.IsNullOrEmpty(_windowUniKey))
            {
                var window = UIRootMngProxy?.GetMediator(_windowUniKey) as UiStorageWindow;
                // Undoes the SetUpgradeItemsActive(false) in UpgradeStorage if the tutorial ends
                // before they were switched back on.
                window?.SetUpgradeItemsActive(true);
            }

            base.destroy();
        }

        private IEnumerator UpgradeStorage()
        {
            // A negative id means no almost-full storage is recorded; every failed lookup ends the
            // step quietly.
            var storageId = StorageProxy.AlmostFullStorageId;
            if (storageId < 0) yield break;

            var objectId = StoragePP.GetStorageObjectId(storageId);
            if (objectId < 0) yield break;

            var storage = LocationModule.Current.GetMediatorById(objectId);
            if (storage == null) yield break;

            _windowUniKey = "StorageWindow" + storageId;

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialStorageUpgrade.UpgradeStorage.0");

            // Uses the same 3, 3 offsets as RunToObject below.
            initHero(_heroObjId, storage, 3, 3);

            yield return b.Build(ObjectMoveFacade.RunToObject(defaultHero, storage, 3, 3, true, "running"));

            yield return b.Build(new PFocus(storage.ObjectModel, true, true));

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialStorageUpgrade.UpgradeStorage.1");

            // Waits for the real window open, so the mediator lookup on the next line can succeed.
            yield return b.Build(new PUIRootRealOpened(_windowUniKey));

            var window = UIRootMngProxy.GetMediator(_windowUniKey) as UiStorageWindow;
            // Upgrade items stay inactive while the StorageUpgradeStart bubble is shown, and are
            // turned on only after it closes and the auto-stop checkpoint passes.
            window?.SetUpgradeItemsActive(false);
            yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.StorageUpgradeStart()));

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialStorageUpgrade.UpgradeStorage.2");

            // Waits for the upgrade of this storage id through SignalMng.
            yield return b.Build(UIPickoutFacade.WaitStorageUpgrade(SignalMng, storageId));

            // Fetches the mediator again by key rather than reusing the earlier reference before
            // switching the items back on.
            window = UIRootMngProxy.GetMediator(_windowUniKey) as UiStorageWindow;
            window?.SetUpgradeItemsActive(true);

            yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.StorageUpgradeComplete(defaultHero)));

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialStorageUpgrade.UpgradeStorage.3");
        }

        protected override IEnumerator beforeComplete()
        {
            // With no hero set, the animation and exit are skipped.
            if (defaultHero == null) yield break;

            yield return b.Build(new PObjAnim(defaultHero, "great"));
            yield return b.Build(ObjectMoveSeqFacade.BridgeCrossOut(defaultHero, false, "walk2"));

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialStorageUpgrade.beforeComplete.0");
        }

        #region Overrides of TutorialAbstract

        public override string Key
        {
            get { return "StorageUpgrade"; }
        }

        /// <summary>
        /// Any existing storage upgrade skips this tutorial; StartCondition requires the opposite.
        /// </summary>
        public override bool SkipCondition
        {
            get { return StorageProxy.HasAnyUpgrade(); }
        }

        public override bool StartCondition
        {
            get { return !StorageProxy.HasAnyUpgrade() && StorageProxy.AlmostFullStorageId >= 0; }
        }

        /// <summary>
        /// False, so the start is not held back by open windows; the start event completes exactly
        /// when a storage window is open.
        /// </summary>
        protected override bool WaitWindowsClose
        {
            get { return false; }
        }

        /// <summary>
        /// Each read builds a new start event with the injected dependencies copied in.
        /// </summary>
        public override AsyncProccess StartEvent
        {
            get
            {
                return new StartEventStorageUpgrade
                {
                    StorageProxy = StorageProxy,
                    GuiSignals = GuiSignals,
                    StoragePP = StoragePP,
                    UIRootMngProxy = UIRootMngProxy
                };
            }
        }

        class StartEventStorageUpgrade : AsyncProccess
        {
            public StorageProxy StorageProxy;
            public GuiSignals GuiSignals;
            public UIRootMngProxy UIRootMngProxy;
            public StorageProxyProvider StoragePP;

            /// <summary>
            /// Checks the current state once before listening: first the recorded storage's window,
            /// then the windows of all full storages.
            /// </summary>
            public override IEnumerator Execute()
            {
                if (StorageProxy.AlmostFullStorageId >= 0 && UIRootMngProxy.IsDataOpen("StorageWindow" + StorageProxy.AlmostFullStorageId))
                {
                    Complete("complete");
                }
                else
                {
                    var ids = StoragePP.GetFullStorageIds();
                    if (ids != null && ids.Count > 0)
                    {
                        foreach (int id in ids)
                        {
                            if (UIRootMngProxy.IsDataOpen("StorageWindow" + id))
                            {
                                // The first full storage with an open window becomes the target
                                // that UpgradeStorage reads.
                                StorageProxy.AlmostFullStorageId = id;
                                Complete("complete");
                                // Ends the iterator, so no open-window listener is added.
                                yield break;
                            }
                        }
                    }

                    // No matching window is open yet, so the event waits for a window to start
                    // opening.
                    GuiSignals.UIRootOpenStart.add(onWindowStartOpen);
                }
            }

            private void onWindowStartOpen(UIRootData data)
            {
                // Same matching as Execute, but against the UniKey of the window that is opening.
                if (StorageProxy.AlmostFullStorageId >= 0 && data.UniKey == "StorageWindow" + StorageProxy.AlmostFullStorageId)
                {
                    GuiSignals?.UIRootOpenStart.remove(onWindowStartOpen);
                    Complete("complete");
                }
                else
                {
                    var ids = StoragePP.GetFullStorageIds();
                    if (ids != null && ids.Count > 0)
                    {
                        foreach (int id in ids)
                        {
                            if (data.UniKey == "StorageWindow" + id)
                            {
                                GuiSignals?.UIRootOpenStart.remove(onWindowStartOpen);
                                StorageProxy.AlmostFullStorageId = id;
                                Complete("complete");
                                // Leaves the loop; nothing follows it, so this acts like the
                                // return in the sell tutorial's handler.
                                break;
                            }
                        }
                    }
                }
            }

            #region Overrides of AsyncProccess

            protected override void destroy()
            {
                // Removes the listener in case the event is destroyed while waiting.
                if (GuiSignals != null) GuiSignals.UIRootOpenStart.remove(onWindowStartOpen);
                base.destroy();
            }

            #endregion
        }

        #endregion
    }
}
