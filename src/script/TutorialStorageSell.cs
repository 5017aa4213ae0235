/*
 * Runs a tutorial that walks a hero to a storage recorded as almost full, opens that storage's
 * window and highlights the first stored item so the player sells it. The nested start event first
 * waits for any storage upgrade, or goes on at once if one already exists. It then waits for the
 * window of the almost-full storage, or of any full storage, to be open or to start opening, and
 * writes that storage's id into StorageProxy.AlmostFullStorageId. ShowSellItem reads that id back,
 * so both parts agree on the window key "StorageWindow" + id. Item links made interactive during
 * the run are removed in destroy, and beforeComplete waits for every window to close before the
 * closing bubble and the hero's exit.
 */
using System.Collections;
using System.Collections.Generic;
using Brirerix.gameObjs.storage;
using Brirerix.gui;
using Brirerix.gui.controls.storage;
using Brirerix.gui.core;
using Brirerix.items;
using Brirerix.modules.storage.model;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.modules.profileOptions;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.proccess.ui;
using Brirerix.script.scenario.common;
using Brirerix.script.v2;
using UnityEngine;
using Mivotix.Di;
using Brirerix.comps;
using Brirerix.gui.controls.lists;

namespace Brirerix.script
{
    class TutorialStorageSell : TutorialAbstract
    {
        [Inject]
        public StorageProxy StorageProxy;

        [Inject]
        public StorageProxyProvider StoragePP;

        [Inject]
        public MainBubbleFct MainBubbleFct;

        [Inject]
        public ProfileOptions ProfileOptions;

        [Inject]
        public UIRootMngProxy UIRootMngProxy;

        [Inject]
        public UIInteractiveSystem UIInteractiveSystem;

        [Inject]
        public GuiSignals GuiSignals;

        /// <summary>
        /// Hero object id fixed in the constructor and passed to initHero.
        /// </summary>
        private readonly int _heroObjId;

        /// <summary>
        /// Window key built from the storage id; used to wait for the window and to fetch its
        /// mediator.
        /// </summary>
        private string _windowUniKey;
        /// <summary>
        /// Items copied from the storage window's list; destroy uses this list to unregister their
        /// interactive links, so it stays null if the window gave no data.
        /// </summary>
        private List<ItemPoint> _items;

        public TutorialStorageSell()
        {
            _heroObjId = 817;
        }

        protected override IEnumerator execute()
        {
            yield return step(ShowSellItem());
        }

        private IEnumerator ShowSellItem()
        {
            // A negative id means no almost-full storage is recorded. Each failed lookup here ends
            // the step quietly with yield break.
            var storageId = StorageProxy.AlmostFullStorageId;

            if (storageId < 0) yield break;

            var objectId = StoragePP.GetStorageObjectId(storageId);

            if (objectId < 0) yield break;

            var storage = LocationModule.Current.GetMediatorById(objectId);

            if (storage == null) yield break;

            // Matches the key that StartEventStorageSell checked with IsDataOpen and UniKey.
            _windowUniKey = "StorageWindow" + storageId;

            // Each AutoRestart call runs only when Settings.UseTutorialAutoStop is set, and
            // carries its own label made of the method name and an index.
            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialStorageSell.ShowSellItem.0");

            // Uses the same 3, 3 offsets that RunToObject receives on the next line.
            initHero(_heroObjId, storage, 3, 3);

            yield return b.Build(ObjectMoveFacade.RunToObject(defaultHero, storage, 3, 3, true, "running"));

            yield return b.Build(new PFocus(storage.ObjectModel, true, true));

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialStorageSell.ShowSellItem.1");

            // Waits until the window with this key is really open, so the mediator fetched below
            // exists.
            yield return b.Build(new PUIRootRealOpened(_windowUniKey));

            yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.StorageSellStart()));

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialStorageSell.ShowSellItem.2");

            // The as-cast gives null if the mediator is not a UiStorageWindow; then _items stays
            // null and the step ends below.
            var window = UIRootMngProxy.GetMediator(_windowUniKey) as UiStorageWindow;
            if (window?.ListItems?.Data != null)
            {
                // Copies entries through GetData(i) for i from 0 to Data.Count - 1; entries may be
                // null and are skipped afterwards.
                _items = new List<ItemPoint>();
                for (int i = 0; i < window.ListItems.Data.Count; i++)
                {
                    _items.Add(window.ListItems.GetData(i));
                }
            }

            // With no items there is nothing to highlight, so no links are registered and no
            // pickout runs.
            if (_items == null || _items.Count == 0) yield break;

            foreach (ItemPoint ip in _items)
            {
                if (ip != null)
                {
                    // Each item gets its own link, UILinks.ITEM_POINT joined with the item id;
                    // destroy removes the same keys.
                    UIInteractiveSystem.AddInteractive(UILinks.ITEM_POINT + ip.id);
                }
            }
            UIInteractiveSystem.AddInteractive(UILinks.STORAGE_ITEMS);
            // Picks out the first copied item's link and passes a PUIRootRealOpened for
            // "SellItemWindow" together with the "PickoutClick" label.
            yield return b.Build(new PUIPickout(UILinks.ITEM_POINT + _items[0].id, new PUIRootRealOpened("SellItemWindow"), "PickoutClick"));
        }

        /// <summary>
        /// Also runs when ShowSellItem ended early, so _items may be null and the interactive
        /// system is reached through ?..
        /// </summary>
        protected override void destroy()
        {
            UIInteractiveSystem?.RemoveInteractive(UILinks.STORAGE_ITEMS);
            if (_items != null)
            {
                foreach (ItemPoint ip in _items)
                {
                    if (ip != null)
                    {
                        UIInteractiveSystem?.RemoveInteractive(UILinks.ITEM_POINT + ip.id);
                    }
                }
            }
            
            // Cleared so that a later destroy call has no item links left to remove.
            _items = null;
            
            base.destroy();
        }

        protected override IEnumerator beforeComplete()
        {
            // The completion bubble and hero steps wait until every window has closed.
            yield return b.Build(new PUIAllWindowsClosed());

            // With no hero set, the bubble, animation and exit are all skipped.
            if (defaultHero == null) yield break;

            yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.StorageSellComplete(defaultHero)));

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialStorageSell.beforeComplete.0");

            yield return b.Build(new PObjAnim(defaultHero, "great"));
            yield return b.Build(ObjectMoveSeqFacade.BridgeCrossOut(defaultHero, false, "walk2"));

            if (Settings.UseTutorialAutoStop)
                yield return AutoRestart("TutorialStorageSell.beforeComplete.1");
        }

        #region Overrides of TutorialAbstract

        public override string Key
        {
            get { return "StorageSell"; }
        }

        /// <summary>
        /// Skipped once the profile option sellItemWindowViewed is true.
        /// </summary>
        public override bool SkipCondition
        {
            get { return ProfileOptions.sellItemWindowViewed.isTrue(); }
        }

        /// <summary>
        /// Needs at least one storage upgrade; TutorialStorageUpgrade requires the opposite, so the
        /// two never share a start condition.
        /// </summary>
        public override bool StartCondition
        {
            get { return StorageProxy.HasAnyUpgrade() && StorageProxy.AlmostFullStorageId >= 0; }
        }

        /// <summary>
        /// False, so the start is not held back while windows are open; the start event itself
        /// completes while a storage window is open.
        /// </summary>
        protected override bool WaitWindowsClose
        {
            get { return false; }
        }

        /// <summary>
        /// Each read builds a new start event and copies this tutorial's injected dependencies into
        /// its public fields.
        /// </summary>
        public override AsyncProccess StartEvent
        {
            get
            {
                return new StartEventStorageSell
                {
                    StorageProxy = StorageProxy,
                    SignalMng = SignalMng,
                    GuiSignals = GuiSignals,
                    StoragePP = StoragePP,
                    UIRootMngProxy = UIRootMngProxy
                };
            }
        }

        class StartEventStorageSell : AsyncProccess
        {
            public StorageProxy StorageProxy;
            public SignalMng SignalMng;
            public GuiSignals GuiSignals;
            public UIRootMngProxy UIRootMngProxy;
            public StorageProxyProvider StoragePP;

            string _key;

            public override IEnumerator Execute()
            {
                // If an upgrade already exists, the handler runs straight away; the -1 argument is
                // never read.
                if (StorageProxy.HasAnyUpgrade())
                {
                    onStorageUpgrade(-1);
                    yield break;
                }

                // Otherwise completion waits for the STORAGE_UPGRADE signal.
                SignalMng.STORAGE_UPGRADE.add(onStorageUpgrade);
            }

            private void onStorageUpgrade(int storageId)
            {
                // Unsubscribes first so the handler acts only once; this is harmless when it was
                // called directly.
                SignalMng?.STORAGE_UPGRADE.remove(onStorageUpgrade);

                // The recorded storage wins if its window is open. Otherwise full storages are
                // scanned, and the first one with an open window is written back as
                // AlmostFullStorageId for ShowSellItem.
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
                                StorageProxy.AlmostFullStorageId = id;
                                Complete("complete");
                                return;
                            }
                        }
                    }
                    
                    // No matching window is open yet, so the event listens for windows that start
                    // opening.
                    GuiSignals.UIRootOpenStart.add(onWindowStartOpen);
                }
            }

            private void onWindowStartOpen(UIRootData data)
            {
                // Same matching as onStorageUpgrade, but against the opening window's UniKey. For
                // example, with full ids {4, 9} and "StorageWindow9" opening, 9 is stored and the
                // event completes.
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
                                return;
                            }
                        }
                    }
                }
            }

            #region Overrides of AsyncProccess

            /// <summary>
            /// Removes both listeners in case the event is destroyed while still waiting.
            /// </summary>
            protected override void destroy()
            {
                SignalMng?.STORAGE_UPGRADE.remove(onStorageUpgrade);
                GuiSignals?.UIRootOpenStart.remove(onWindowStartOpen);
                base.destroy();
            }

            #endregion
        }

        #endregion
    }
}
