/*
 * Builds the UIRootData descriptors that the UI layer uses to open each window, popup, hint, flag,
 * pickout, loader and floating message. Each public method creates a fresh UIRootData and may seed
 * it through a shared preset (window, popup, hint or flag defaults). It then overrides fields such
 * as priority, conflict groups, close tags, parent layer, asset link, unique key and control type.
 * Parent transforms come from the injected AppContext's LayerManager, so AppContext must be
 * injected before any method that reads it runs. Tags set here are matched by CloseTags lists
 * elsewhere in this class (for example "popup", "IN_WINDOW_POPUP", "Pickout" and
 * "AcademyCardWindow"), so renaming a tag means updating every list that names it.
 */
using Brirerix.confs.addrInfo;
using Brirerix.gui.comp;
using Brirerix.gui.controls;
using Brirerix.gui.controls.academy;
using Brirerix.gui.controls.anons;
using Brirerix.gui.controls.animal;
using Brirerix.gui.controls.balancer;
using Brirerix.gui.controls.bubble;
using Brirerix.gui.controls.box;
using Brirerix.gui.controls.box.boxes;
using Brirerix.gui.controls.crops;
using Brirerix.gui.controls.debug;
using Brirerix.gui.controls.flags;
using Brirerix.gui.controls.hints;
using Brirerix.gui.controls.levelup;
using Brirerix.gui.controls.mailbox;
using Brirerix.gui.controls.mapEditor;
using Brirerix.gui.controls.ner;
using Brirerix.gui.controls.options;
using Brirerix.gui.controls.orders;
using Brirerix.gui.controls.parallel;
using Brirerix.gui.controls.payment;
using Brirerix.gui.controls.pickout;
using Brirerix.gui.controls.privacy;
using Brirerix.gui.controls.quest;
using Brirerix.gui.controls.serialCrafting;
using Brirerix.gui.controls.shop;
using Brirerix.gui.controls.skip;
using Brirerix.gui.controls.storage;
using Brirerix.gui.controls.storageCounter;
using Brirerix.gui.core;
using Brirerix.utils;
using System.Collections.Generic;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.utils
{
    /// <summary>
    /// Holds no state apart from the injected context. Every call returns a new UIRootData with its
    /// own lists, so a caller may change the result without affecting later calls.
    /// </summary>
    public class UIDataUtils
    {
        /// <summary>
        /// Filled by the container through the Inject attribute and starts as null. Methods that
        /// reach LayerManager through it throw a NullReferenceException if called before injection;
        /// the flag builders, FlagData and GenerateUniKey never read it.
        /// </summary>
        [Inject] public AppContext AppContext = null;
	
        public UIDataUtils()
        {
        }

        /// <summary>
        /// Wraps the shared "ui" bundle: defaultAssetLink("WindowNer") gives the same call as
        /// AssetLink.GameObjectFactoryMethod("ui", "WindowNer"). Windows with their own bundle call
        /// GameObjectFactoryMethod directly instead.
        /// </summary>
        private static AssetLink defaultAssetLink(string asset)
        {
            return AssetLink.GameObjectFactoryMethod("ui", asset);
        }

        /// <summary>
        /// Baseline for ordinary windows: tagged "window", closing "popup" roots, in the window and
        /// main-menu conflict groups, priority 20, map left enabled. Callers apply it first and
        /// override afterwards, so any assignment placed before this call is overwritten, except
        /// UniKey, which it never touches. It sets no parent, asset, key or control.
        /// </summary>
        private void applyDefWindowSettings(UIRootData data)
        {
            // A new list on every call matters because several builders call Tags.Add afterwards;
            // a shared list would collect tags across windows.
            data.Tags = new List<string>() {"window"};
            data.CloseTags = new List<string> {"popup"};
            data.ConflictGroups = new List<string>() {"conflictWindow", "conflictMainMenu"};
            data.Priority = 20;
            data.DisableMap = false;
        }

        /// <summary>
        /// Baseline for popups: non-modal, ignoring background clicks, on the "window3" layer.
        /// Priority, ConflictGroups and CloseTags keep their UIRootData starting values. The
        /// "popup" tag is the one the window preset lists in CloseTags.
        /// </summary>
        private void applyDefPopupSettings(UIRootData data)
        {
            data.Tags = new List<string>() {"popup"};
            // Without a LayerManager the Parent is left unset; the same guard recurs throughout
            // the class.
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window3");
            data.IsModal = false;
            data.CloseByBackgroundClick = false;
        }

        /// <summary>
        /// Options window: modal, priority 40 (above the preset's 20), from its own "ui_options"
        /// bundle.
        /// </summary>
        public UIRootData UIOptionsData()
        {
            var data = new UIRootData();

            applyDefWindowSettings(data);
            // Replaces the preset pair, so this window joins conflictPickout and drops
            // conflictMainMenu.
            data.ConflictGroups = new List<string>() {"conflictPickout", "conflictWindow"};
            data.IsModal = true;
            data.Priority = 40;

            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_options", "WindowOptions");
            data.UniKey = "UIOptions";
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");
            data.Control = typeof(UiWindowOptions);

            return data;
        }

        /// <summary>
        /// Profile window: modal at priority 40 on the "window2" layer. ConflictGroups is cleared
        /// to null, so it joins no conflict group.
        /// </summary>
        public UIRootData UIProfileData()
        {
            var data = new UIRootData();

            applyDefWindowSettings(data);

            data.IsModal = true;
            data.Priority = 40;
            data.ConflictGroups = null;
            data.AssetLink = defaultAssetLink("WindowProfile");
            data.UniKey = "UIProfile";
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window2");

            data.Control = typeof(UiWindowProfile);

            return data;
        }

        /// <summary>
        /// Privacy window: set up like the profile window, but it disables the map and sits on the
        /// "window" layer, loaded from its own bundle.
        /// </summary>
        public UIRootData UIPrivacyData()
        {
            var data = new UIRootData();

            applyDefWindowSettings(data);

            data.IsModal = true;
            data.Priority = 40;
            data.ConflictGroups = null;
            data.DisableMap = true;
            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_privacy_policy",
                "WindowPrivacyPolicy");
            data.UniKey = "UIPrivacy";
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");

            data.Control = typeof(UiWindowPrivacy);

            return data;
        }

        /// <summary>
        /// Built with an object initializer instead of the window preset: tag "mainMenu", only the
        /// conflictMainMenu group, priority 10 (below the window default of 20), and no CloseTags.
        /// It calls GetLayerTransform without the usual guard, so it needs AppContext.LayerManager
        /// to be non-null.
        /// </summary>
        public UIRootData MainMenuData()
        {
            var data = new UIRootData()
            {
                AssetLink = defaultAssetLink("MenuMain2"),
                UniKey = "MainMenu",
                Tags = new List<string>() {"mainMenu"},
                ConflictGroups = new List<string>() {"conflictMainMenu"},
                Priority = 10,
                IsModal = false,
                CloseByBackgroundClick = false,
                Parent = AppContext.LayerManager.GetLayerTransform("main_menu"),
                Control = typeof(UiMainMenu)
            };
            return data;
        }

        /// <summary>
        /// Starts from window defaults and then nulls Tags, CloseTags and ConflictGroups, so only
        /// priority 20 and DisableMap false remain from the preset. It is non-modal and placed on
        /// its own "debug" layer.
        /// </summary>
        public UIRootData DebugData()
        {
            var data = new UIRootData();

            applyDefWindowSettings(data);

            data.CloseTags = null;
            data.UniKey = "DebugWindow";
            data.ConflictGroups = null;
            data.Tags = null;
            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_debug", "DebugWindow2");
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("debug");
            data.Control = typeof(UIDebugWindow);

            data.IsModal = false;

            return data;
        }

        /// <summary>
        /// Sets no UniKey, unlike most windows. Priority 40, no conflict group, on "window2".
        /// </summary>
        public UIRootData NerWindowData()
        {
            var data = new UIRootData();

            applyDefWindowSettings(data);
            data.ConflictGroups = null;
            data.Priority = 40;

            data.AssetLink = defaultAssetLink("WindowNer");
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window2");
            data.Control = typeof(UiNerWindow);

            return data;
        }

        /// <summary>
        /// Reuses AlarmWindowData, so it keeps the WindowAlarm asset and the UiAlarmWindow control.
        /// It then moves the window from "window3" to "window2" and clears its conflict groups;
        /// priority 40 repeats what the alarm builder already set.
        /// </summary>
        public UIRootData ShowEmptyRes()
        {
            var data = AlarmWindowData();
            data.ConflictGroups = null;
            data.Priority = 40;
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window2");

            return data;
        }

        /// <summary>
        /// Highest priority in this class (50). Its CloseTags cover "window", "popup", "hint" and
        /// "Pickout", the tags given by the window, popup, hint and pickout builders here, so its
        /// close list reaches each of those kinds.
        /// </summary>
        public UIRootData ErrorWindowData()
        {
            var data = new UIRootData();

            applyDefWindowSettings(data);

            data.Priority = 50;
            data.CloseByBackgroundClickInOpenProccess = false;
            data.AssetLink = defaultAssetLink("WindowError");
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");
            data.Control = typeof(UiErrorWindow);
            // Assigned last, this replaces the {"popup"} list from the window preset rather than
            // extending it.
            data.CloseTags = new List<string> {"window", "popup", "hint", "Pickout"};

            return data;
        }

        /// <summary>
        /// Map editor window: non-modal, ignores background clicks and is keyed "MapEditorWindow".
        /// Its control is UiMoveObjectWindow.
        /// </summary>
        public UIRootData MapEditorWindowData()
        {
            var data = new UIRootData();

            applyDefWindowSettings(data);
            data.UniKey = "MapEditorWindow";
            data.IsModal = false;
            data.CloseByBackgroundClick = false;

            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_map_editor",
                "WindowMapEditor");
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");

            data.Control = typeof(UiMoveObjectWindow);

            return data;
        }

        /// <summary>
        /// Set up like the map editor window, but with no UniKey and with its own bundle and
        /// control.
        /// </summary>
        public UIRootData MapStorageWindowData()
        {
            var data = new UIRootData();

            applyDefWindowSettings(data);
            data.IsModal = false;
            data.CloseByBackgroundClick = false;

            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_map_storage",
                "WindowMapStorage");
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");

            data.Control = typeof(UiMapStorageWindow);

            return data;
        }

        /// <summary>
        /// A popup built by hand rather than through applyDefPopupSettings. It carries "popup" plus
        /// "DontCloseFlags" and sits on "window", not "window3".
        /// </summary>
        public UIRootData StartMoveObjectArrow()
        {
            var data = new UIRootData();

            data.Tags = new List<string> {"popup", "DontCloseFlags"};
            data.UniKey = "StartMoveObjectArrow";
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");
            data.IsModal = false;
            data.CloseByBackgroundClick = false;

            data.AssetLink = defaultAssetLink("StartEditMap");

            data.Control = typeof(UiStartMoveObjectArrow);
            return data;
        }

        /// <summary>
        /// Alarm window on "window3" at priority 40; ShowEmptyRes reuses it and moves it to another
        /// layer.
        /// </summary>
        public UIRootData AlarmWindowData()
        {
            var data = new UIRootData();

            applyDefWindowSettings(data);
            data.Priority = 40;

            data.AssetLink = defaultAssetLink("WindowAlarm");
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window3");

            data.Control = typeof(UiAlarmWindow);

            return data;
        }

        /// <summary>
        /// Uses the same WindowAlarm asset as AlarmWindowData, but with a different control and the
        /// "window2" layer, so one prefab serves both alarm variants.
        /// </summary>
        public UIRootData AlarmWindowOneBtnData()
        {
            var data = new UIRootData();

            applyDefWindowSettings(data);
            data.Priority = 40;

            data.AssetLink = defaultAssetLink("WindowAlarm");
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window2");

            data.Control = typeof(UIAlarmWindowOneBtn);

            return data;
        }

        /// <summary>
        /// Exit confirmation. UniKey is set before the preset, which does not touch UniKey, so the
        /// key survives. The window joins all three conflict groups at priority 45 and closes on
        /// background click.
        /// </summary>
        public UIRootData QuiteAppWindowData()
        {
            var data = new UIRootData();
            data.UniKey = "QuiteApp";
            applyDefWindowSettings(data);
            data.CloseByBackgroundClick = true;
            data.ConflictGroups = new List<string>()
                {"conflictPickout", "conflictMainMenu", "conflictWindow"};
            data.Priority = 45;
            // {"IN_WINDOW_POPUP"} matches the tag that SellItemWindowData and BoxPopupData add, in
            // place of the preset's "popup".
            data.CloseTags = new List<string>() {"IN_WINDOW_POPUP"};

            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_exit", "WindowExit");

            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window2");
            data.Control = typeof(UiQuiteAppWindow);

            return data;
        }

        public UIRootData SellItemWindowData()
        {
            var data = new UIRootData();

            applyDefWindowSettings(data);

            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_seller",
                "WindowSeller");
            data.UniKey = "SellItemWindow";
            // Tags becomes {"window", "IN_WINDOW_POPUP"}. This only works because the preset ran
            // first; on a null list Add would throw.
            data.Tags.Add("IN_WINDOW_POPUP");
            data.ConflictGroups = null;

            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window2");


            data.Control = typeof(UiSellItemWindow);

            return data;
        }

        /// <summary>
        /// Academy award window; apart from its key, asset, parent and control, every setting comes
        /// from the window preset.
        /// </summary>
        public UIRootData AcademyAwardWindowData()
        {
            var data = new UIRootData();

            applyDefWindowSettings(data);
            data.UniKey = "WindowAwardKey";
            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_academy_award",
                "WindowAcademyAward");
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");


            data.Control = typeof(UiAcademyAwardWindow);

            return data;
        }

        /// <summary>
        /// Crop window at priority 15, below the default window priority, only in conflictWindow
        /// and non-modal. Data starts at 0.
        /// </summary>
        public UIRootData CropWindowData()
        {
            var data = new UIRootData();

            applyDefWindowSettings(data);
            data.ConflictGroups = new List<string>() {"conflictWindow"};

            data.Priority = 15;
            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_crops",
                "WindowCrops2");
            data.UniKey = "CropWindow";
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");


            data.Control = typeof(UiWindowCrops);
            data.Data = 0;

            data.IsModal = false;

            return data;
        }

        /// <summary>
        /// Level-up window: "Pendable" is added next to "window", and the window is destroyed on
        /// close. Its prefab is chosen through AssetLinkKey rather than AssetLink, and the LevelUp
        /// atlas is listed as a dependency.
        /// </summary>
        public UIRootData LevelWindowData()
        {
            var data = new UIRootData();

            applyDefWindowSettings(data);
            data.Tags.Add("Pendable");
            data.DestroyByClose = true;
            data.CloseByBackgroundClick = false;

            data.AssetDependencies = new AssetLink[]
            {
                AssetLink.AtlasFactoryMethod(Atlases.LevelUp),
            };

            data.AssetLinkKey = AssetLinkKeys.WindowLevelUp;

            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");

            data.Control = typeof(UiWindowLevelUp);
            data.Data = 0;

            return data;
        }

        /// <summary>
        /// Same shape as LevelWindowData, but keyed by WindowMaxLvl and without the atlas
        /// dependency.
        /// </summary>
        public UIRootData MaxLevelWindowData()
        {
            var data = new UIRootData();

            applyDefWindowSettings(data);
            data.Tags.Add("Pendable");
            data.DestroyByClose = true;
            data.CloseByBackgroundClick = false;

            data.AssetLinkKey = AssetLinkKeys.WindowMaxLvl;

            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");

            data.Control = typeof(UIWindowMaxLevel);
            data.Data = 0;

            return data;
        }


        /// <summary>
        /// Shop window that needs the UIShop atlas; Data starts at 0.
        /// </summary>
        public UIRootData ShopWindowData()
        {
            var data = new UIRootData();
            applyDefWindowSettings(data);

            data.UniKey = "ShopWindow";

            data.AssetDependencies = new AssetLink[]
            {
                AssetLink.AtlasFactoryMethod(Atlases.UIShop),
            };

            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_shop",
                "WindowShop");
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");

            data.Control = typeof(UiWindowShop);
            data.Data = 0;

            return data;
        }

        /// <summary>
        /// Mailbox window from the news-messages bundle; Data starts at 0 and the other fields come
        /// from the window preset.
        /// </summary>
        public UIRootData MailboxData()
        {
            var data = new UIRootData();
            applyDefWindowSettings(data);

            data.UniKey = "MailboxWindow";
            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_news_messages",
                "WindowNewsMessages");
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");

            data.Control = typeof(UiWindowMailbox);
            data.Data = 0;

            return data;
        }

        /// <summary>
        /// Orders window: disables the map and ignores background clicks.
        /// </summary>
        public UIRootData OrderWindowData()
        {
            var data = new UIRootData();
            applyDefWindowSettings(data);

            data.DisableMap = true;
            data.UniKey = "OrderWindow";

            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_orders",
                "WindowOrders2");

            data.CloseByBackgroundClick = false;

            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");

            data.Control = typeof(UiWindowOrders);

            return data;
        }

        /// <summary>
        /// One builder serves two storage windows. storageId picks the prefab and is also built
        /// into UniKey and Data, so each storage gets its own key. For example, storageId 2 gives
        /// asset WindowAmbar, UniKey "StorageWindow2" and Data 2.
        /// </summary>
        public UIRootData StorageWindowData(int storageId)
        {
            var data = new UIRootData();
            applyDefWindowSettings(data);

            // Only ids 1 and 2 have a case here; both use the same UiStorageWindow control.
            switch (storageId)
            {
                case 1:
                    data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_storage",
                        "WindowStorage");
                    break;
                case 2:
                    data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_ambar",
                        "WindowAmbar");
                    break;
            }

            data.UniKey = "StorageWindow" + storageId;

            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");

            data.Control = typeof(UiStorageWindow);
            data.Data = storageId;

            return data;
        }

        /// <summary>
        /// Payment shop: it closes "window" roots instead of popups, disables the map and sits at
        /// priority 35. It depends on three icon atlases.
        /// </summary>
        public UIRootData PaymentWindowData()
        {
            var data = new UIRootData();
            applyDefWindowSettings(data);

            data.CloseTags = new List<string> {"window"};
            data.DisableMap = true;

            data.AssetDependencies = new AssetLink[]
            {
                AssetLink.AtlasFactoryMethod(Atlases.IconsRealShop1),
                AssetLink.AtlasFactoryMethod(Atlases.IconsRealShop2),
                AssetLink.AtlasFactoryMethod(Atlases.IconsRealShop3),
            };

            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_real_shop",
                "WindowRealShop");

            data.UniKey = "RealShop";
            data.Priority = 35;

            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");

            data.Control = typeof(UiPaymentWindow);

            return data;
        }

        /// <summary>
        /// Payment transition window. Its UniKey is generated on each call, so repeated calls give
        /// distinct keys. Priority 36 puts it one above the payment window's 35.
        /// </summary>
        public UIRootData PaymentTransitionWindowData()
        {
            var data = new UIRootData();
            applyDefWindowSettings(data);

            data.AssetLink = defaultAssetLink("WindowDone");
            // GenerateUniKey reads data.AssetLink, so this line must come after the asset link is
            // assigned.
            data.UniKey = GenerateUniKey(data);
            data.DestroyByClose = true;
            data.ConflictGroups = new List<string>()
                {"conflictPickout", "conflictWindow"};

            data.Priority = 36;

            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");

            data.Control = typeof(UiPaymentTransitionWindow);

            return data;
        }

        /// <summary>
        /// Quest list: modal, closes on background click, disables the map and restates priority 20
        /// explicitly. It depends on the QuestList atlas.
        /// </summary>
        public UIRootData QuestListWindowData()
        {
            var data = new UIRootData();
            applyDefWindowSettings(data);

            data.DisableMap = true;

            data.AssetDependencies = new AssetLink[]
            {
                AssetLink.AtlasFactoryMethod(Atlases.QuestList),
            };

            data.CloseByBackgroundClick = true;

            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_quest_list",
                "WindowQuestList");

            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");

            data.Control = typeof(UIQuestListWindow);
            data.IsModal = true;
            data.Priority = 20;

            return data;
        }

        /// <summary>
        /// Quest window from the same bundle as the quest list, at priority 30, above the list's
        /// 20. It leaves the map enabled.
        /// </summary>
        public UIRootData QuestWindowData()
        {
            var data = new UIRootData();
            applyDefWindowSettings(data);

            data.DisableMap = false;
            data.CloseByBackgroundClick = true;

            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_quest_list",
                "WindowQuest");

            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");

            data.Control = typeof(UIQuestWindow);
            data.IsModal = true;
            data.Priority = 30;

            return data;
        }

        /// <summary>
        /// Box opening window: ignores background clicks both while opening and afterwards,
        /// disables the map, is non-modal and sits at priority 30.
        /// </summary>
        public UIRootData BoxOpenWindowData()
        {
            var data = new UIRootData();
            applyDefWindowSettings(data);

            data.DisableMap = true;
            data.CloseByBackgroundClickInOpenProccess = false;
            data.CloseByBackgroundClick = false;

            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_box_open",
                "WindowOpenBox");

            data.UniKey = "BoxOpenWindow";
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");

            data.Control = typeof(UiBoxOpenWindow);
            data.IsModal = false;

            data.Priority = 30;


            return data;
        }

        /// <summary>
        /// Unlike most windows, its link is looked up through AssetLinkProxy by key rather than
        /// built from a bundle name.
        /// </summary>
        public UIRootData SerialCraftWindowData()
        {
            var data = new UIRootData();
            applyDefWindowSettings(data);

            data.AssetDependencies = new AssetLink[]
            {
                AssetLink.AtlasFactoryMethod(Atlases.SerialCrafting),
            };

            data.AssetLink = AssetLinkProxy.GetLink(AssetLinkKeys.WindowSerialCraft);
            data.UniKey = "SerialCraftWindow";
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");

            data.Control = typeof(UIWindowSerialCrafting);

            return data;
        }

        /// <summary>
        /// Parallel crafting window that depends on the ParalCrafting atlas.
        /// </summary>
        public UIRootData ParalCraftWindowData()
        {
            var data = new UIRootData();
            applyDefWindowSettings(data);

            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_gnomes",
                "WindowGnomes");
            data.AssetDependencies = new AssetLink[]
            {
                AssetLink.AtlasFactoryMethod(Atlases.ParalCrafting),
            };
            data.UniKey = "ParalCraftWindow";
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");

            data.Control = typeof(UiWindowParalCraft);

            return data;
        }

        /// <summary>
        /// Animal window that depends on the UIAnimals atlas.
        /// </summary>
        public UIRootData AnimalWindowData()
        {
            var data = new UIRootData();
            applyDefWindowSettings(data);

            data.AssetDependencies = new AssetLink[]
            {
                AssetLink.AtlasFactoryMethod(Atlases.UIAnimals),
            };
            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_animals",
                "WindowAnimals");
            data.UniKey = "AnimalWindow";
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");

            data.Control = typeof(UiWindowAnimal);

            return data;
        }

        /// <summary>
        /// Counter on the "hint" layer built without any preset, so Tags, priority and conflict
        /// groups keep their UIRootData starting values. storageId only tells the keys apart: 1
        /// gives "StorageCounterWindow1".
        /// </summary>
        public UIRootData StorageCounterWindowData(int storageId)
        {
            var data = new UIRootData();
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("hint");
            data.IsModal = false;
            data.CloseByBackgroundClick = false;
            data.AssetLink = defaultAssetLink("WindowStorageCounter");
            data.UniKey = "StorageCounterWindow" + storageId;

            data.Control = typeof(UiStorageCounterWindow);

            return data;
        }

        /// <summary>
        /// Trash popup: popup defaults plus its own asset, key and control.
        /// </summary>
        public UIRootData TrashPopupData()
        {
            var data = new UIRootData();
            applyDefPopupSettings(data);

            data.AssetLink = defaultAssetLink("PopupTrash");
            data.UniKey = "TrashPopup";
            data.Control = typeof(UiTrashPopup);

            return data;
        }

        /// <summary>
        /// Harvest popup: popup defaults plus its own asset, key and control.
        /// </summary>
        public UIRootData HarvestPopupData()
        {
            var data = new UIRootData();
            applyDefPopupSettings(data);

            data.AssetLink = defaultAssetLink("PopupHarvest");
            data.UniKey = "HarvestPopup";
            data.Control = typeof(UiHarvestPopup);

            return data;
        }

        /// <summary>
        /// The three skip popups share the PopupSkip prefab. Only UniKey and control differ, so
        /// each kind is tracked under its own key.
        /// </summary>
        public UIRootData SkipBalancerPopupData()
        {
            var data = new UIRootData();
            applyDefPopupSettings(data);

            data.AssetLink = defaultAssetLink("PopupSkip");
            data.UniKey = "BalancerSkipPopup";
            data.Control = typeof(UiSkipPopupBalancer);

            return data;
        }

        public UIRootData SkipPlantPopupData()
        {
            var data = new UIRootData();
            applyDefPopupSettings(data);

            data.UniKey = "PlantSkipPopup";
            data.AssetLink = defaultAssetLink("PopupSkip");
            data.Control = typeof(UiSkipPopupPlant);

            return data;
        }

        public UIRootData SkipRespPopupData()
        {
            var data = new UIRootData();
            applyDefPopupSettings(data);
            data.UniKey = "RespSkipPopup";
            data.AssetLink = defaultAssetLink("PopupSkip");
            data.Control = typeof(UiSkipPopupRespObject);

            return data;
        }

        /// <summary>
        /// Balancer window with two asset dependencies: an atlas and a link looked up through
        /// AssetLinkProxy. It disables the map and ignores background clicks.
        /// </summary>
        public UIRootData BalancerWindowData()
        {
            var data = new UIRootData();
            applyDefWindowSettings(data);

            data.CloseByBackgroundClick = false;
            data.AssetDependencies = new AssetLink[]
            {
                AssetLink.AtlasFactoryMethod(Atlases.UIBalancer),
                AssetLinkProxy.GetLink(AssetLinkKeys.UIGypsy)
            };
            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_balancer",
                "WindowBalancer2");
            data.DisableMap = true;
            data.UniKey = "BalancerWindow";
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");


            data.Control = typeof(UIBalancerWindow);

            return data;
        }

        /// <summary>
        /// Starts from popup defaults (tag "popup", layer "window3"), then adds "IN_WINDOW_POPUP"
        /// and moves to "window". QuiteAppWindowData lists that added tag in its CloseTags.
        /// </summary>
        public UIRootData BoxPopupData()
        {
            var data = new UIRootData();
            applyDefPopupSettings(data);

            data.Tags.Add("IN_WINDOW_POPUP");

            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_balancer",
                "BoxPopup");
            data.UniKey = "BoxPopup";
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");
            data.Control = typeof(UIBoxPopup);

            return data;
        }

        /// <summary>
        /// Priority 30 with no conflict group, on "window2".
        /// </summary>
        public UIRootData NoPlaceToBoxWindowData()
        {
            var data = new UIRootData();

            applyDefWindowSettings(data);
            data.ConflictGroups = null;
            data.Priority = 30;

            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_balancer",
                "WindowNoPlaceForBox");

            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window2");
            data.Control = typeof(UINoPlaceToBoxWindow);

            return data;
        }

        /// <summary>
        /// Banner window: modal, disables the map and closes on background click.
        /// </summary>
        public UIRootData AnonsWindowData()
        {
            var data = new UIRootData();

            applyDefWindowSettings(data);
            data.UniKey = "WindowAnons";
            data.IsModal = true;
            data.DisableMap = true;
            data.CloseByBackgroundClick = true;

            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_banner",
                "WindowBanner");

            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");

            data.Control = typeof(UIWindowAnons);

            return data;
        }

        /// <summary>
        /// Academy journal window: disables the map and ignores background clicks.
        /// </summary>
        public UIRootData AcademyWindowData()
        {
            var data = new UIRootData();

            applyDefWindowSettings(data);
            data.DisableMap = true;
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");
            data.UniKey = "AcademyWindow";
            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_journal_recipe",
                "WindowJournalRecipe");
            data.CloseByBackgroundClick = false;

            data.Control = typeof(UiAcademyWindow);

            return data;
        }

        /// <summary>
        /// Adds "AcademyCardWindow" to Tags, the tag AcademyLevelWindowData closes. Priority 30 and
        /// only the conflictWindow group.
        /// </summary>
        public UIRootData AcademyCardWindowData()
        {
            var data = new UIRootData();

            applyDefWindowSettings(data);
            data.Tags.Add("AcademyCardWindow");
            data.Priority = 30;
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");
            data.UniKey = "AcademyCardWindow";
            data.ConflictGroups = new List<string>() {"conflictWindow"};
            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_journal_recipe",
                "WindowUpgradeRecipe");

            data.Control = typeof(UiAcademyCardWindow);

            return data;
        }

        /// <summary>
        /// Shares the "AcademyCardWindow" tag and priority 30 with the card window. It sets no
        /// UniKey and keeps the preset conflict groups.
        /// </summary>
        public UIRootData AcademyMaxLevelCardWindowData()
        {
            var data = new UIRootData();

            applyDefWindowSettings(data);
            data.Tags.Add("AcademyCardWindow");
            data.Priority = 30;

            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");

            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_journal_recipe",
                "WindowCardMaxLvl");

            data.Control = typeof(UiAcademyCardMaxLevelWindow);

            return data;
        }

        /// <summary>
        /// Heart upgrade window at priority 33. During opening, a background click skips the open
        /// transition instead of closing the window.
        /// </summary>
        public UIRootData AcademyHeartWindowData()
        {
            var data = new UIRootData();

            applyDefWindowSettings(data);

            data.UniKey = "AcademyHeartWindow";

            data.CloseByBackgroundClickInOpenProccess = false;
            data.SkipOpenTransitionByBackgroundClick = true;
            data.Priority = 33;

            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");

            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_upgrade_heart",
                "WindowUpgradeHeart");

            data.Control = typeof(UIAcademyHeartWindow);

            return data;
        }

        /// <summary>
        /// Level window at priority 32. Its CloseTags replace "popup" with "AcademyCardWindow", so
        /// they target the two card windows instead of popups. isNewLevel is passed through Data as
        /// a boxed bool.
        /// </summary>
        public UIRootData AcademyLevelWindowData(bool isNewLevel)
        {
            var data = new UIRootData();

            applyDefWindowSettings(data);
            data.CloseTags = new List<string>() {"AcademyCardWindow"};
            data.Priority = 32;
            data.CloseByBackgroundClickInOpenProccess = false;
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window");

            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_journal_recipe",
                "WindowJournalUpgrade");

            data.Control = typeof(UiAcademyLevelWindow);
            data.Data = isNewLevel;

            return data;
        }

        /// <summary>
        /// Public hint preset: tag "hint", the "hint" layer, non-modal. None of the hint builders
        /// sets a UniKey.
        /// </summary>
        public void applyDefHintSettings(UIRootData data)
        {
            data.Tags = new List<string>() {"hint"};
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("hint");
            data.IsModal = false;
        }

        /// <summary>
        /// TextHintData, TitleTextHintData and TitleHintData all use UiTextHint; they differ only
        /// in prefab (Hint4, Hint1, Hint3).
        /// </summary>
        public UIRootData TextHintData()
        {
            var data = new UIRootData();
            applyDefHintSettings(data);

            data.AssetLink = defaultAssetLink("Hint4");
            data.Control = typeof(UiTextHint);

            return data;
        }

        public UIRootData TitleTextHintData()
        {
            var data = new UIRootData();
            applyDefHintSettings(data);

            data.AssetLink = defaultAssetLink("Hint1");
            data.Control = typeof(UiTextHint);

            return data;
        }

        /// <summary>
        /// Hint on the Hint2 prefab with its own UiHintRespHint control.
        /// </summary>
        public UIRootData RespTextHintData()
        {
            var data = new UIRootData();
            applyDefHintSettings(data);

            data.AssetLink = defaultAssetLink("Hint2");
            data.Control = typeof(UiHintRespHint);

            return data;
        }

        public UIRootData TitleHintData()
        {
            var data = new UIRootData();
            applyDefHintSettings(data);

            data.AssetLink = defaultAssetLink("Hint3");
            data.Control = typeof(UiTextHint);

            return data;
        }

        /// <summary>
        /// Craft hint on the Hint5 prefab with its own control.
        /// </summary>
        public UIRootData CraftHintData()
        {
            var data = new UIRootData();
            applyDefHintSettings(data);

            data.AssetLink = defaultAssetLink("Hint5");
            data.Control = typeof(UiCraftHint);

            return data;
        }

        /// <summary>
        /// Bubble window on "window2". It is non-modal and cannot be closed by a background click
        /// while opening.
        /// </summary>
        public UIRootData BubbleWindowData()
        {
            var data = new UIRootData();
            applyDefWindowSettings(data);

            data.CloseByBackgroundClickInOpenProccess = false;

            data.AssetLink = AssetLink.GameObjectFactoryMethod("ui_bubble",
                "BubbleWindow");
            data.IsModal = false;
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window2");

            data.Control = typeof(UiBubbleWindow);

            return data;
        }

        /// <summary>
        /// Pickout tagged "Pickout", a tag ErrorWindowData closes, and in conflictPickout, which
        /// the options and exit windows also join. assetLink names a prefab in the "ui" bundle.
        /// </summary>
        public UIRootData PickoutData(string assetLink)
        {
            var data = new UIRootData();

            data.Tags = new List<string> {"Pickout"};
            data.IsModal = false;
            data.CloseByBackgroundClick = false;
            data.ConflictGroups = new List<string>() {"conflictPickout"};
            data.AssetLink = defaultAssetLink(assetLink);
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("pickoutUp");
            data.Control = typeof(UiPickout);
            // The key comes from the link's Asset, so two pickouts with the same Asset share one
            // key; flags, by contrast, get a unique suffix.
            data.UniKey = data.AssetLink.Asset;

            return data;
        }

        /// <summary>
        /// isBig picks the prefab: true gives CraftingFlagBig, false gives CraftingFlag. UniKey is
        /// generated after the link is set, so each flag instance gets its own key.
        /// </summary>
        public UIRootData CraftingFlagData(bool isBig)
        {
            var data = FlagData();

            data.AssetLink = defaultAssetLink(isBig ? "CraftingFlagBig" : "CraftingFlag");
            data.Control = typeof(UiCraftingFlag);
            data.UniKey = GenerateUniKey(data);

            return data;
        }

        /// <summary>
        /// Same prefab choice as CraftingFlagData, with a different control.
        /// </summary>
        public UIRootData SerialCraftingFlagData(bool isBig)
        {
            var data = FlagData();

            data.AssetLink = defaultAssetLink(isBig ? "CraftingFlagBig" : "CraftingFlag");
            data.Control = typeof(UiSerialCraftingFlag);
            data.UniKey = GenerateUniKey(data);

            return data;
        }

        /// <summary>
        /// Reuses the small CraftingFlag prefab with its own control.
        /// </summary>
        public UIRootData EsmeraldaAwardFlagData()
        {
            var data = FlagData();

            data.AssetLink = defaultAssetLink("CraftingFlag");
            data.Control = typeof(UiEsmeraldaAwardFlag);
            data.UniKey = GenerateUniKey(data);

            return data;
        }

        /// <summary>
        /// Storage, box, order and the two flags after FarmFlagData share the StandartFlag prefab
        /// and differ only by control.
        /// </summary>
        public UIRootData StorageFlagData()
        {
            var data = FlagData();

            data.AssetLink = defaultAssetLink("StandartFlag");
            data.Control = typeof(UiStorageFlag);
            data.UniKey = GenerateUniKey(data);
            return data;
        }

        public UIRootData BoxFlagData()
        {
            var data = FlagData();

            data.AssetLink = defaultAssetLink("StandartFlag");
            data.Control = typeof(UiBoxFlag);
            data.UniKey = GenerateUniKey(data);
            return data;
        }


        /// <summary>
        /// Farm flag, the only builder here that uses the AnimalFlag prefab.
        /// </summary>
        public UIRootData FarmFlagData()
        {
            var data = FlagData();

            data.AssetLink = defaultAssetLink("AnimalFlag");
            data.Control = typeof(UiFarmFlag);
            data.UniKey = GenerateUniKey(data);

            return data;
        }

        public UIRootData OrderFlagData()
        {
            var data = FlagData();

            data.AssetLink = defaultAssetLink("StandartFlag");
            data.Control = typeof(UiOrderFlag);
            data.UniKey = GenerateUniKey(data);

            return data;
        }

        public UIRootData EsmeraldaFlagData()
        {
            var data = FlagData();

            data.AssetLink = defaultAssetLink("StandartFlag");
            data.Control = typeof(UiEsmeraldaFlag);
            data.UniKey = GenerateUniKey(data);

            return data;
        }

        public UIRootData AcademyFlagData()
        {
            var data = FlagData();

            data.AssetLink = defaultAssetLink("StandartFlag");
            data.Control = typeof(UiAcademyFlag);
            data.UniKey = GenerateUniKey(data);

            return data;
        }

        /// <summary>
        /// Common base for every flag builder. Tags are {"CraftingFlag", "Flag"} for every kind of
        /// flag, priority is 0, the flag is non-modal and is not destroyed on close. It sets no
        /// parent, so flags get no layer here.
        /// </summary>
        private UIRootData FlagData()
        {
            var data = new UIRootData
            {
                Tags = new List<string> {"CraftingFlag", "Flag"},
                Priority = 0,
                IsModal = false,
                DestroyByClose = false,
                CloseByBackgroundClick = false
            };
            return data;
        }
        
        /// <summary>
        /// Loader on the "hint" layer with null Tags and the fixed key "LockLoader". Its control is
        /// the generic UiRootMediator&lt;int, CompRoot&gt; rather than a dedicated class.
        /// </summary>
        public UIRootData LockLoader()
        {
            var data = new UIRootData();
            data.UniKey = "LockLoader";
            data.Tags = null;
            data.IsModal = false;
            data.DestroyByClose = false;
            data.CloseByBackgroundClick = false;
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("hint");
            data.AssetLink = defaultAssetLink("Preloader2");
            data.Control = typeof(UiRootMediator<int, CompRoot>);
            return data;
        }
        
        /// <summary>
        /// Floating message tagged "FlyMessage" on "window2", with no UniKey.
        /// </summary>
        public UIRootData FlyMessage()
        {
            var data = new UIRootData();
            data.IsModal = false;
            data.CloseByBackgroundClick = false;
            data.Tags = new List<string>() { "FlyMessage" };
            data.AssetLink = defaultAssetLink("FlyMessage");
            if (this.AppContext.LayerManager != null)
                data.Parent = this.AppContext.LayerManager.GetLayerTransform("window2");
            data.Control = typeof(UiFlyMessage);
            return data;
        }

        /// <summary>
        /// Appends UniqueId.NewId to the asset name; for asset "StandartFlag" the key is
        /// "StandartFlag_" followed by the new id. It dereferences AssetLink, so it throws if no
        /// link has been set yet.
        /// </summary>
        private string GenerateUniKey(UIRootData data)
        {
            return data.AssetLink.Asset + "_" + UniqueId.NewId;
        }
    }
}
