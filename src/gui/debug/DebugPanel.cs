/*
 * Builds and drives an in-game developer console that puts cheat, UI, time, tutorial, rendering
 * and quality actions behind buttons grouped into named tabs. On init it looks up the prefab
 * links, tabs and close button, then fills each tab through addButton and addSlider, which clone
 * prefabs and wire callbacks. Most callbacks either change AppContext state directly (world layer
 * children, cameras, canvases, zoom settings, Time.timeScale) or forward to injected command and
 * proxy objects. While the panel is enabled it listens for resource, level-up and academy signals
 * to keep a status bar of level, XP, coins, diamonds and an item count in sync. Many actions
 * finish with ToggleConsole so the debug window closes after use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Brirerix.Glib.utils;
using Brirerix.comps;
using Brirerix.controller.academy;
using Brirerix.controller.bubble;
using Brirerix.controller.drop;
using Brirerix.controller.farms;
using Brirerix.controller.movement;
using Brirerix.controller.orders;
using Brirerix.controller.pickout;
using Brirerix.controller.plants;
using Brirerix.controller.quests;
using Brirerix.controller.user;
using Brirerix.gui.comp;
using Brirerix.gui.controls;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.inputs;
using Brirerix.items;
using Brirerix.locations;
using Brirerix.logSystem;
using Brirerix.model.proxy;
using Brirerix.model.proxy.farms;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.proxy.movement;
using Brirerix.model.proxy.parallel;
using Brirerix.model.proxy.plant;
using Brirerix.model.proxy.shop;
using Brirerix.model.provider;
using Brirerix.modules.resource;
using Brirerix.modules.shop.com;
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.objects;
using Brirerix.objects.cmds;
using Brirerix.objects.brirerixObject.view;
using Brirerix.preloader;
using Brirerix.script;
using Brirerix.script.core;
using Brirerix.service;
using Brirerix.userData;
using Brirerix.utils;
using Brirerix.utils.shapeGfx;
using TMPro;
using UIWidgets;
using Mivotix.Di;
using UnityEngine;
using Debug = UnityEngine.Debug;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Brirerix.gui.debug {
    [Obsolete("Use CmdConfigurateDebugWindow")]
    public class DebugPanel : UiRootMediator<int, CompDebugPanel> {
        [HideInInspector, Inject]
        public SignalMng signals;

        [HideInInspector, Inject]
        public INetBridge_Service srv;

        [HideInInspector, Inject]
        public ServiceManager service;

        [Inject]
        public IResourceCmds ResourceCmds;

        [Inject]
        public ILocationModule LocationModule;

        [Inject]
        public NetSignals netSignal;

        [Inject]
        public IItemInfoProvider ItemInfoProvider;

        [Inject]
        public AnimalCmds AnimalCmds;

        [Inject]
        public PlantCmds PlantCmds;

        [Inject]
        public UIUtils UiUtils;

        [Inject]
        public AppContext AppContext;

        [Inject]
        public DropCallDataFactory DropCallDataFactory;

        [Inject]
        public IDropCmds DropCmds;

        [Inject]
        public UIDataUtils UIDataUtils;

        [Inject]
        public UserProxy UserProxy;

        [Inject]
        public IUserCmds UserCmds;

        [Inject]
        public MovementCmds MovementCmds;

        [Inject]
        public ScriptCmds ScriptCmds;

        [Inject]
        public PickoutCmds PickoutCmds;

        [Inject]
        public BubbleCmds BubbleCmds;

        [Inject]
        public BaseBubbleFct BaseBubbleFct;

        [Inject]
        public ResourceProxy Resource;

        [Inject]
        public IGameWorldInteractive GameWorldInteractive;

        [Inject]
        public ShopProxy ShopProxy;

        [Inject]
        public ShopCommands ShopCommands;

        [Inject]
        public ProccessCycle ProccessCycle;

        [Inject]
        public UIInteractiveSystem UIInteractive;

        [Inject]
        public INetBridge_GameObjectUtils NetBridge_GameObjectUtils;

        [Inject]
        public OrderCommands OrderCommands;

        [Inject]
        public UIPending UIPending;

        [Inject]
        public LevelsProxy LevelsProxy;

        [Inject]
        public ResourceSignals ResourceSignals;

        [Inject]
        public AcademyProxy AcademyProxy;

        [Inject]
        public AcademySignals AcademySignals;

        [Inject]
        public AdminController AdminController;

        [Inject]
        public ScriptProxy ScriptProxy;

        [Inject]
        public QuestCmds QuestCmds;

        [Inject]
        public LogFacade LogFacade;

        /// <summary>
        /// Set in init from the DebugPrefabLinks component on the same GameObject; addButton and
        /// addSlider clone its prefabs, so it must be assigned before any of them run.
        /// </summary>
        private UIRootData _uiRootData;

        private DebugPrefabLinks _links;

        private Text _tsmu;

        /// <summary>
        /// The tab container that addButton and addSlider search by tab name; a name with no
        /// matching tab means the control is silently not created.
        /// </summary>
        private Tabs _tabs;

        private GameButton _btnClose;

        /// <summary>
        /// Full-scale value a slider position of 1 maps to; the slider callbacks multiply by it and
        /// the initial positions divide by it.
        /// </summary>
        private const float MaxStationaryDragLimitSliderValue = 20;

        private const float MaxListDndAreaX = 20;

        private const float MaxListDndAreaY = 20;

        /// <summary>
        /// Holds the running enumerator of crazyDropCoroutine so CrazyDrop can stop that same
        /// instance; null means no drop loop is running.
        /// </summary>
        private IEnumerator _crazyDrop;

        protected override void init() {
            base.init();

            // _links and _tabs are read by addButton and addSlider, so both lookups must happen
            // before the first addButton call below.
            _links = gameObject.GetComponent<DebugPrefabLinks>();

            var btnGroup = UiUtils.FindChild(gameObject, "Console/Panel/BtnGroup").gameObject;

            _btnClose = UiUtils.FindChild(gameObject, "Console/Console/BtnClose").GetComponent<GameButton>();
            // The close button is also registered with the interactive system under a fixed key,
            // like every GameButton made by addButton.
            _btnClose.Click.add(CloseClick);
            _btnClose.SetObjectKey("DebugPanel._btnClose");

            UIInteractive.AddInteractive(_btnClose);

            _tabs = UiUtils.FindComponentInChild<Tabs>(gameObject, "Console/Panel/Tabs");

            addButton("Resources", "+100 000 Coins", AdminController.AddCoins);
            addButton("Resources", "+10 000 Diamonds", AdminController.AddDiamonds);

            addButton("Resources", "+1 XP", AdminController.AddXP1);
            addButton("Resources", "+10 XP", AdminController.AddXP10);
            addButton("Resources", "+100 XP", AdminController.AddXP100);
            addButton("Resources", "+1000 XP", AdminController.AddXP1000);
            addButton("Resources", "LevelUp", AdminController.LevelUp);
            addButton("Resources", "GiveAll", AdminController.AddAllElements);
            addButton("Resources", "RemoveAll", AdminController.RemoveResources);
            addButton("Resources", "GiveObj", AdminController.AddAllObjects);

            addButton("UI", "ErrorWindow", ToggleErrorWindow);

            addButton("UI", "Crop", ToggleCrop);
            addButton("UI", "ParalCraft", ToggleParalCraft);
            addButton("UI", "Crafting2", ToggleCraft2);
            addButton("UI", "Animal", ToggleAnimal);

            addButton("Utils", "Future +1 min", futureOneMinute);
            addButton("Utils", "Future +10 min", future10Minute);
            addButton("Utils", "Fake future +10 min", future10MinuteFake);
            addButton("Utils", "Kill", kill);
            addButton("Utils", "Time x2", timemul2);
            addButton("Utils", "Time x1/2", timediv2);
            addButton("Utils", "Time Reset", timeReset);
            addButton("Utils", "TogglePending", togglePending);
            addButton("Utils", "ShowPopupPoints", ShowPopupPoints);
            addButton("Utils", "ReloadApp", ReloadApp);
            addButton("Utils", "ToggleUI", ToggleUI);
            addButton("Utils", "ToggleDebugUI", ToggleDebugUI);
            addButton("Utils", "ToggleMap", ToggleMap);

            addButton("Tmp", "error", simulateError);
            addButton("Tmp", "QuestListWindow", openQuestListWindow);

            addButton("Tutorial", "start", runTutorial);
            addButton("Tutorial", "stop", stopScripts);
            addButton("Tutorial", "start mode.AutoRestart", tutorWithAutoRestart);
            addButton("Tutorial", "start mode.AutoStop", tutorWithAutoStop);
            addButton("Tutorial", "start mode.Normal", tutorNormal);

            // A button with a null callback only shows its text, so it serves as the caption for
            // the slider added right after it in the same tab; children appear in call order.
            addButton("BG", "MaxStationaryDragLimit", null);
            addSlider("BG", sliderValue => {
                // The slider position is scaled and truncated to an int, e.g. 0.37 * 20 = 7.4
                // becomes 7. The initial position below is the reverse, e.g. a current limit of 10
                // starts the slider at 0.5.
                AppContext.ZoomSettings.MaxStationaryDragLimit = (int) (sliderValue * MaxStationaryDragLimitSliderValue);
                Debug.Log(" AppContext.ZoomSettings.MaxStationaryDragLimit = " + AppContext.ZoomSettings.MaxStationaryDragLimit + " (millimeters)");
            }, AppContext.ZoomSettings.MaxStationaryDragLimit / MaxStationaryDragLimitSliderValue);

            addButton("BG", "ListDndAreaX", null);
            addSlider("BG", sliderValue => {
                AppContext.ZoomSettings.ListDndAreaX = (int) (sliderValue * MaxListDndAreaX);
                Debug.Log(" AppContext.ZoomSettings.ListDndAreaX = " + AppContext.ZoomSettings.ListDndAreaX + " (millimeters)");
            }, AppContext.ZoomSettings.ListDndAreaX / MaxListDndAreaX);

            addButton("BG", "ListDndAreaY", null);
            addSlider("BG", sliderValue => {
                AppContext.ZoomSettings.ListDndAreaY = (int) (sliderValue * MaxListDndAreaY);
                Debug.Log(" AppContext.ZoomSettings.ListDndAreaY = " + AppContext.ZoomSettings.ListDndAreaY + " (millimeters)");
            }, AppContext.ZoomSettings.ListDndAreaY / MaxListDndAreaY);

            addButton("BG", "WorldCamera", ToggleWorldCamera);
            addButton("BG", "Background", ToggleBackground);
            addButton("BG", "Regions", ToggleRegions);
            addButton("BG", "Animals", ToggleAnimals);
            addButton("BG", "Spine", ToggleSpine);
            addButton("BG", "Objects", ToggleObjects);
            addButton("BG", "ObjectsExeptBackground", ToggleNoNBgObjects);
            addButton("BG", "DisableSpineUpdates", DisableSpineUpdates);

            var qualities = QualitySettings.names;
            for (var i = 0; i < qualities.Length; i++) {
                // A for loop shares one variable across iterations, so the index is copied;
                // without the copy every lambda would see qualities.Length after the loop ends.
                var levelId = i;
                addButton("Quality", qualities[levelId], () => {
                    QualitySettings.SetQualityLevel(levelId, true);
                    ToggleConsole();
                });
            }

            // Only the first world-layer child whose name matches gets switches; if none matches
            // GetObject returns null and CreateBgLayerSitches adds nothing.
            CreateBgLayerSitches(GetObject(name => name.StartsWith("background")));
            CreateBgLayerSitches(GetObject(name => name.StartsWith("foreground")));
        }

        private void openQuestListWindow() {
            QuestCmds.ShowQuestListWindow();
        }

        private void ToggleMap() {
            AppContext.WorldLayer.SetActive(!AppContext.WorldLayer.activeInHierarchy);
        }

        /// <summary>
        /// Hiding the debug canvas schedules a coroutine that calls this again after 10 seconds,
        /// which shows it again; because the canvas is then active, no further call is scheduled.
        /// </summary>
        private void ToggleDebugUI() {
            var go = AppContext.DebugCanvas.gameObject;
            go.SetActive(!go.activeInHierarchy);
            if (!go.activeInHierarchy) {
                AppContext.CoroutineContainer.StartCoroutine(DelayedToggleDebugUI());
            }
        }

        private IEnumerator DelayedToggleDebugUI() {
            yield return new WaitForSeconds(10);
            ToggleDebugUI();
        }

        private void ToggleUI() {
            var go = AppContext.UICanvas.gameObject;
            go.SetActive(!go.activeInHierarchy);
        }

        /// <summary>
        /// Together with timemul2 and timediv2 this steps the global time scale by powers of two,
        /// e.g. two doublings give 4 and one halving then gives 2; reset always returns to 1.
        /// </summary>
        private void timeReset() {
            Time.timeScale = 1;
        }

        private void timemul2() {
            Time.timeScale *= 2;
        }

        private void timediv2() {
            Time.timeScale /= 2;
        }

        private void runTutorial() {
            ToggleConsole();
            ScriptCmds.RunTutorials();
        }

        private void stopScripts() {
            ToggleConsole();
            ProccessCycle.DestroyAllScripts();
        }

        /// <summary>
        /// Each of the three tutorial modes runs the same sequence: clear the restart record, set
        /// both tutorial flags, destroy all running scripts, then start the tutorials again. Normal
        /// sets both flags false, AutoStop sets only the stop flag, AutoRestart sets both.
        /// </summary>
        private void tutorNormal() {
            ToggleConsole();

            ScriptProxy.ClearRestarted();

            Settings.UseTutorialAutoStart = false;
            Settings.UseTutorialAutoStop = false;
            ProccessCycle.DestroyAllScripts();
            ScriptCmds.RunTutorials();
        }

        private void tutorWithAutoStop() {
            ToggleConsole();

            ScriptProxy.ClearRestarted();

            Settings.UseTutorialAutoStart = false;
            Settings.UseTutorialAutoStop = true;
            ProccessCycle.DestroyAllScripts();
            ScriptCmds.RunTutorials();
        }

        private void tutorWithAutoRestart() {
            ToggleConsole();

            ScriptProxy.ClearRestarted();

            Settings.UseTutorialAutoStart = true;
            Settings.UseTutorialAutoStop = true;
            ProccessCycle.DestroyAllScripts();
            ScriptCmds.RunTutorials();
        }

        private void CPUInitUI() {
            AppLooger.Print("init_ui");
        }

        private void CPUInitApp() {
            AppLooger.Print("init_app");
        }

        private void ReloadApp() {
            AppPreloaderObserver.Reload();
        }

        private void BoxDrop() {
            // Builds three fixed item points and asks the item provider for matching animation
            // assets before starting the box drop.
            var items = new List<ItemPoint>();

            var unit1 = ItemPoint.factoryMethod(5, 38, 8);
            var unit2 = ItemPoint.factoryMethod(5, 39, 3);
            var unit3 = ItemPoint.factoryMethod(5, 40, 18);

            items.Add(unit1);
            items.Add(unit2);
            items.Add(unit3);

            DropCmds.BoxDrop(items, ItemInfoProvider.GetItemsAnimAsset(items));
        }

        private void drop2() {
            // drop2 and drop1 send one item point with count 1 and differ only in the drop call
            // type.
            DropCmds.Plus(DropCallDataFactory.Plus(DropPlusCallTypes.MoneyAward, new List<ItemPoint> {new ItemPoint {count = 1}}));
        }

        private void drop1() {
            DropCmds.Plus(DropCallDataFactory.Plus(DropPlusCallTypes.PlantAward, new List<ItemPoint> {new ItemPoint {count = 1}}));
        }

        /// <summary>
        /// Refreshes the status bar at once, then subscribes to the signals that can change its
        /// values; disable removes exactly these three handlers.
        /// </summary>
        protected override void enable() {
            base.enable();

            updateStatusBar();

            ResourceSignals.PROCESS_ITEM.add(onProccessItem);
            signals.LEVEL_UP.add(onLevelUp);
            AcademySignals.BoxOpened.add(updateStatusBar);

            // Runs on the view so focusing the console input waits until the end of the current
            // frame.
            View.StartCoroutine(SelectInputField());
        }

        protected override void disable() {
            AcademySignals.BoxOpened.remove(updateStatusBar);
            ResourceSignals.PROCESS_ITEM.remove(onProccessItem);
            signals.LEVEL_UP.remove(onLevelUp);
            base.disable();
        }

        private void onLevelUp(int level) {
            updateStatusBar();
        }

        /// <summary>
        /// Only items of type 0 with one of the listed ids refresh the status bar; any other
        /// processed item is ignored.
        /// </summary>
        private void onProccessItem(ItemPoint item) {
            if (item.type != 0) {
                return;
            }

            if (item.id == 2 || item.id == 0 || item.id == 1 || item.id == 5) {
                updateStatusBar();
            }
        }

        private void updateStatusBar() {
            // Shows the current level with the waiting level in parentheses, XP against the
            // threshold for the current level, coins, diamonds and the count of item (5, 0)
            // against the stars needed for the current box-open count.
            View.TxtLevel.text = $"Уровень: {LevelsProxy.Level} ({LevelsProxy.WaitingLevel})";
            View.TxtXP.text = $"Опыт: {Resource.RealStore.Xp}/{LevelsProxy.GetLevelUpXP(LevelsProxy.Level)}";
            View.TxtCoins.text = $"Монеты: {Resource.RealStore.Coins}";
            View.TxtDiamonds.text = $"Алмазы: {Resource.RealStore.Diamonds}";
            View.TxtDeadStar.text = $"Сердечки: {Resource.RealStore.GetCount(5, 0)}/{AcademyProxy.GetNeedStars(AcademyProxy.BoxOpenCount)}";
        }

        /// <summary>
        /// Acts as a toggle: a stored enumerator means the loop is running and gets stopped,
        /// otherwise a new loop is started and stored.
        /// </summary>
        private void CrazyDrop() {
            if (_crazyDrop != null) {
                AppContext.CoroutineContainer.StopCoroutine(_crazyDrop);
                _crazyDrop = null;
            } else {
                _crazyDrop = crazyDropCoroutine();
                AppContext.CoroutineContainer.StartCoroutine(_crazyDrop);
            }
        }

        /// <summary>
        /// Every 4 seconds picks a random item with a second argument from 0 to 50 (Random.value is
        /// inclusive of 1, so 50 is possible but rare) and, when one is found, sends it as a
        /// plant-award drop. The list is cleared and refilled each pass.
        /// </summary>
        private IEnumerator crazyDropCoroutine() {
            var items = new List<ItemPoint>();
            while (true) {
                items.Clear();
                var item = ItemInfoProvider.GetRandomItem(0, (int) (UnityEngine.Random.value * 50));
                if (item != null) {
                    items.Add(item);
                    DropCmds.Plus(DropCallDataFactory.Plus(DropPlusCallTypes.PlantAward, items));
                }

                yield return new WaitForSeconds(4);
            }
        }

        /// <summary>
        /// Flips the pending indicator under the key "debug" based on its current enabled state.
        /// </summary>
        private void togglePending() {
            UIPending.SetEnable("debug", !UIPending.Enabled);
        }

        private void openUIOptions() {
            var data = UIDataUtils.UIOptionsData();
            ui.Open(data);
        }

        private void ToggleNoNBgObjects() {
            ToggleObjects(AllNonBgObjectsFilter);
        }

        /// <summary>
        /// Marks each mediator's popup point with a small cube: the cell is converted to map
        /// coordinates, the popup offset is added with y scaled and shifted by the model depth, and
        /// the world layer position is added on top.
        /// </summary>
        private void ShowPopupPoints() {
            foreach (var mediator in LocationModule.Current.Mediators) {
                var isoCoors = GameGrid.IsoCellToMapCoors(mediator.CellPosition);

                var model = mediator.ViewInfo;
                var relPoint = model.GetPopupTarget().GetPopupPoint();

                isoCoors.x += relPoint.x;
                isoCoors.y += relPoint.y * 0.5f + -model.Z * 0.01f;
                isoCoors.z += relPoint.y * 0.866025448f;

                var parent = AppContext.LayerManager.GetLayerTransform("world");

                isoCoors.x += parent.position.x;
                isoCoors.y += parent.position.y;
                isoCoors.z += parent.position.z;

                // The cube has no parent, so its local position is its world position; it is named
                // after the model id so it can be found in the hierarchy.
                var testCube = GameObject.CreatePrimitive(PrimitiveType.Cube);
                testCube.name = model.Id;

                testCube.transform.localPosition = isoCoors;
                testCube.transform.localScale = Vector3.one * 0.1f;
            }
        }

        private void simulateError() {
            NetBridge_GameObjectUtils.Flip(-999);
        }

        private void DisableSpineUpdates() { }

        /// <summary>
        /// Adds one BGLayers button per direct child of the given object; a child named "layer_sky"
        /// gets the label "sky", other names are used unchanged.
        /// </summary>
        private void CreateBgLayerSitches(GameObject backgroundObject) {
            if (backgroundObject == null) {
                return;
            }

            foreach (var layer in GetChildren(backgroundObject)) {
                var name = layer.name;

                if (name.StartsWith("layer_")) {
                    name = name.Substring("layer_".Length);
                }

                // Each button captures its own layer object and flips that layer's active state.
                addButton("BGLayers", name, () => {
                    layer.SetActive(
                        !layer.activeInHierarchy);
                });
            }
        }

        private void ToggleObjects() {
            ToggleObjects(AllObjectsFilter);
        }

        private void ToggleSpine() {
            ToggleSpineRecursive(AppContext.WorldLayer);
        }

        /// <summary>
        /// Walks the hierarchy depth-first and toggles any object whose name contains "Spine " with
        /// the trailing space; once an object matches, its children are not visited.
        /// </summary>
        private void ToggleSpineRecursive(GameObject obj) {
            if (obj.name.Contains("Spine ")) {
                obj.SetActive(!obj.activeInHierarchy);
            } else {
                var childCount = obj.transform.childCount;
                for (var i = 0; i < childCount; i++) {
                    ToggleSpineRecursive(obj.transform.GetChild(i).gameObject);
                }
            }
        }

        private void ToggleRegions() {
            ToggleObjects(RegionObjectsFilter);
        }

        private void ToggleAnimals() {
            ToggleObjects(AnimalObjectsFilter);
        }

        private void ToggleBackground() {
            ToggleObjects(BackgroundObjectsFilter);
        }

        /// <summary>
        /// The filters below take a world-layer child name; AllNonBgObjectsFilter is the exact
        /// complement of this one.
        /// </summary>
        private static bool BackgroundObjectsFilter(string objectName) {
            return objectName.StartsWith("background") || objectName.StartsWith("foreground");
        }

        private static bool AnimalObjectsFilter(string objectName) {
            return objectName.Contains(".animal_");
        }

        private static bool RegionObjectsFilter(string objectName) {
            return objectName.StartsWith("region_");
        }

        private static bool AllObjectsFilter(string objectName) {
            return true;
        }

        private static bool AllNonBgObjectsFilter(string objectName) {
            return !BackgroundObjectsFilter(objectName);
        }

        /// <summary>
        /// Only direct children of the world layer are checked; each match is flipped based on
        /// activeInHierarchy, so a child under an inactive parent reads as inactive and is switched
        /// on.
        /// </summary>
        private void ToggleObjects(Func<string, bool> filterFunc) {
            var count = AppContext.WorldLayer.transform.childCount;
            for (var i = 0; i < count; i++) {
                var child = AppContext.WorldLayer.transform.GetChild(i);
                if (filterFunc(child.gameObject.name)) {
                    child.gameObject.SetActive(!child.gameObject.activeInHierarchy);
                }
            }
        }

        /// <summary>
        /// Returns the first direct world-layer child whose name passes the filter, or null when
        /// none does.
        /// </summary>
        private GameObject GetObject(Func<string, bool> filterFunc) {
            var count = AppContext.WorldLayer.transform.childCount;
            for (var i = 0; i < count; i++) {
                var child = AppContext.WorldLayer.transform.GetChild(i);
                if (filterFunc(child.gameObject.name)) {
                    return child.gameObject;
                }
            }

            return null;
        }

        /// <summary>
        /// Copies the children into a list sized to the child count, in transform order.
        /// </summary>
        private static List<GameObject> GetChildren(GameObject parent) {
            var count = parent.transform.childCount;
            var children = new List<GameObject>(count);
            for (var i = 0; i < count; i++) {
                children.Add(parent.transform.GetChild(i).gameObject);
            }

            return children;
        }

        private void ToggleWorldCamera() {
            AppContext.WorldCamera.enabled = !AppContext.WorldCamera.enabled;
        }

        private void CloseClick(PointerEventData obj) {
            Close();
        }

        /// <summary>
        /// Opens a confirmation window whose accept action calls service.kill; the unique key is
        /// the window asset name plus "_kill". The debug window is closed right after opening it.
        /// </summary>
        private void kill() {
            var data = UIDataUtils.AlarmWindowData();
            data.UniKey = data.AssetLink.Asset + "_kill";
            data.Data = new AlarmWindowData {
                Description = new TextData {Value = "Текущий игрок будет безвозвратно удален из игры!!!"},
                Header = new TextData {Value = "Внимание"},
                OnAcceptClick = service.kill
            };
            ui.Open(data);

            ToggleConsole();
        }

        private void testShopScroll2() {
            // Picks a random good and accepts it only if its tab exists and has id 0, 1 or 2;
            // otherwise it calls itself to pick again. testShopScroll below does the same but
            // scrolls to the good instead of setting the window state.
            var goods = ShopProxy.GetAllGoods();
            var id = Mat.RandomInt(0, goods.Count - 1);
            var good = goods[id];

            var tab = ShopProxy.GetTabByGood(good.id);
            if (tab != null && (tab.id == 0 || tab.id == 1 || tab.id == 2)) {
                Debug.Log("testShopScroll2 goodId=" + good.id + " target=" + good.GetFirstTarget());
                ShopCommands.SetWindowState(good);
            } else {
                testShopScroll2();
            }
        }

        private void testShopScroll() {
            var goods = ShopProxy.GetAllGoods();
            var id = Mat.RandomInt(0, goods.Count - 1);
            var good = goods[id];

            var tab = ShopProxy.GetTabByGood(good.id);
            if (tab != null && (tab.id == 0 || tab.id == 1 || tab.id == 2)) {
                Debug.Log("testShopScroll goodId=" + good.id + " target=" + good.GetFirstTarget());
                ShopCommands.ScrollToGood(good);
            } else {
                testShopScroll();
            }
        }

        /// <summary>
        /// Casts rays from four viewport points (near the left edge, near the right edge, the
        /// centre and near the bottom) onto the world and drops a cube named cb_0 to cb_3 at each
        /// hit.
        /// </summary>
        private void testMapBounds() {
            var cubeSize = 0.1f;
            var testPoints = new[] {
                new Vector3(0.0001f, 0.5f),
                new Vector3(0.9999f, 0.5f),
                new Vector3(0.5f, 0.5f),
                new Vector3(0.5f, 0.0001f),
            };

            for (var i = 0; i < testPoints.Length; i++) {
                var ray = AppContext.WorldCamera.ViewportPointToRay(testPoints[i]);
                Vector3 p;
                GameWorldInteractive.GetWorldIntersectionPoint(ray, out p);

                var cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
                cube.name = "cb_" + i;
                cube.transform.localScale = Vector3.one * cubeSize;
                cube.transform.parent = AppContext.WorldLayer.transform;
                // The cube is parented to the world layer, so the hit point is made relative by
                // subtracting the layer's local position.
                cube.transform.localPosition = p - AppContext.WorldLayer.transform.localPosition;
                Debug.Log($"{testPoints[i]} -> {p - AppContext.WorldLayer.transform.localPosition}");
            }
        }

        private void bubble() {
            ToggleConsole();
            // Shows a test bubble only when the current location has a mediator with this id.
            var mediator = LocationModule.Current.GetMediatorById(4002);
            if (mediator != null) {
                var bubbleData = BaseBubbleFct.TestBubble(mediator);
                BubbleCmds.ShowBubble(bubbleData);
            }
        }

        private void pickoutHide() {
            ToggleConsole();
            PickoutCmds.HidePickout();
        }

        private void pickoutShow() {
            var pickoutData = new PickoutData();
            pickoutData.AssetName = "PickoutClick";
            var mediator = LocationModule.Current.GetMediatorById(6);
            // The pickout target is built from the mediator bounds using the panel's injector.
            pickoutData.Target = BrirerixObjectBoundsTarget.Build(mediator, injector);
            PickoutCmds.ShowPickout(pickoutData);
        }

        private void moveTest0() {
            moveTest(3, 3);
        }

        private void moveTest1() {
            moveTest(3, 0);
        }

        private void moveTest2() {
            moveTest(0, 3);
        }

        /// <summary>
        /// The target cell is the object's current cell minus the deltas, e.g. moveTest0 moves from
        /// (X, Y) to (X - 3, Y - 3); with both defaults the target is the current cell. Nothing
        /// happens if the location has no object with this id.
        /// </summary>
        private void moveTest(int deltaX = 0, int deltaY = 0) {
            var ticker = LocationModule.Current.GetObjectById(20);
            if (ticker == null) {
                return;
            }

            var task = MovementUtils.InitTask(ticker, ticker.X - deltaX, ticker.Y - deltaY);
            task.UseFlipping = true;
            task.UsePathFinder = true;
            task.FinishAnimation = "anim";
            task.MoveAnimation = "focus_on";
            MovementCmds.Move(task);
        }

        private void ToggleDropBox() {
            var items = new List<ItemPoint>();
            items.Add(new ItemPoint(5, 45, 11));
            DropCmds.BoxDrop(items, ItemInfoProvider.getDropItemInfo(40).BoxAnim);
        }

        private IEnumerator SelectInputField() {
            yield return new WaitForEndOfFrame();

            // Input focus is given only in the Windows and macOS editors.
            if (Application.platform == RuntimePlatform.WindowsEditor ||
                Application.platform == RuntimePlatform.OSXEditor) {
                View.ConsoleInput.Select();
                View.ConsoleInput.ActivateInputField();
            }
        }

        private void HarvestAllPlants() {
            // Sends a harvest command for every plant object in the current location, then logs
            // how many there were.
            var plants = LocationModule.Current.GetObjects<PlantObjectModel>();
            foreach (var plant in plants) {
                PlantCmds.Harvest(plant);
            }

            Debug.Log("plants.Count=" + plants.Count);
        }

        /// <summary>
        /// Draws one semi-transparent red quad over the 2 by 2 cell block starting at cell (136,
        /// 138), using the x and z map coordinates of its four corners, in a new "grid" object
        /// under the world layer.
        /// </summary>
        private void NTest() {
            UnityEngine.Debug.Log("N TEST...");

            var obj = new GameObject("grid");
            obj.transform.parent = AppContext.WorldLayer.transform;

            var quadGroup = obj.AddComponent<QuadsGroup>();

            var quadModel = new QuadModel();
            quadModel.Color = new Color32(255, 0, 0, 127);

            var x = 136;
            var y = 138;

            Vector3 p1 = GameGrid.IsoCellToMapCoors(x, y);
            Vector3 p2 = GameGrid.IsoCellToMapCoors(x + 2, y);
            Vector3 p3 = GameGrid.IsoCellToMapCoors(x, y + 2);
            Vector3 p4 = GameGrid.IsoCellToMapCoors(x + 2, y + 2);

            quadModel.SetVertexPosition(0, p1.x, p1.z);
            quadModel.SetVertexPosition(1, p2.x, p2.z);
            quadModel.SetVertexPosition(2, p3.x, p3.z);
            quadModel.SetVertexPosition(3, p4.x, p4.z);
            quadGroup.AddQuadModel(quadModel);
            quadGroup.UpdateMesh();
            obj.transform.localPosition = new Vector3(0, 0);
        }

        private void futureOneMinute() {
            // The argument is in seconds: 60 here, 600 in the two methods below; the fake variant
            // passes true as the second argument.
            service.toFuture(1 * 60);
        }

        private void future10Minute() {
            service.toFuture(10 * 60);
        }

        private void future10MinuteFake() {
            service.toFuture(10 * 60, true);
        }

        private void raiseError() {
            // Dispatches a channel error and then a channel close with the same test type and
            // message.
            netSignal.CHANNEL_ERROR.dispatch("test type", " test error message");
            netSignal.CHANNEL_CLOSED.dispatch("test type", " test error message");
        }

        private void ToggleMainMenu() {
            var data = UIDataUtils.MainMenuData();
            ui.Toggle(data);
        }

        private void ToggleParalCraft() {
            // Opens the parallel craft window for the object with the lowest Uid; with no such
            // objects it returns before closing the debug window.
            var data = UIDataUtils.ParalCraftWindowData();

            var paralCrafts = LocationModule.Current.GetObjects<ParalCraftObjectModel>();
            if (paralCrafts == null || paralCrafts.Count <= 0) {
                return;
            }

            var paralCraft = paralCrafts.OrderBy(x => x.Uid).ToList()[0];
            if (paralCraft != null) {
                data.Data = paralCraft;
                ui.Toggle(data);
            }

            ToggleConsole();
        }

        private void ToggleCraft2() {
        }

        private void ToggleBalancer() {
            injector.GetInstance<CmdBalancerClick>().Init(UserProxy.Gid).execute();
        }

        private void ToggleAnimal() {
            var items = LocationModule.Current.GetObjects<FarmObjectModel>();
            // Picks the farm object with the lowest Info.Id; the debug window closes even when the
            // location has no farm object. ToggleCrop below does the same for fields.
            var item = items?.OrderBy(x => x.Info.Id).FirstOrDefault();
            if (item != null) {
                AnimalCmds.ShowWindow(item);
            }

            ToggleConsole();
        }

        public void ToggleCrop() {
            var fields = LocationModule.Current.GetObjects<FieldObjectModel>();
            var field = fields?.OrderBy(x => x.Info.Id).FirstOrDefault();
            if (field != null) {
                PlantCmds.FieldClick(field);
            }

            ToggleConsole();
        }

        private void ToggleErrorWindow() {
            // Raises a test application error with code 1; the error window is expected to come
            // from that error.
            LogFacade.AppError(1, "Test message");
            ToggleConsole();
        }

        /// <summary>
        /// Clones the button prefab into every tab whose name matches, sets its label, and
        /// registers GameButton instances with the interactive system under the key
        /// DebugPanel.tab.name. A null callback leaves a label-only button.
        /// </summary>
        private void addButton(string tabName, string name, UnityAction callback) {
            var tab = _tabs.TabObjects.Where(x => x.Name == tabName);
            foreach (var t in tab) {
                var go = GameObject.Instantiate(_links.ButtonPrefab, t.TabObject.transform);
                var text = UiUtils.FindComponentInChild<TextMeshProUGUI>(go, "Text");
                text.text = name;

                var button = go.GetComponent<Button>();
                if (button is GameButton) {
                    (button as GameButton).SetObjectKey($"DebugPanel.{tabName}.{name}");
                    UIInteractive.AddInteractive(button as GameButton);
                }

                if (callback != null) {
                    button.onClick.AddListener(callback);
                }
            }
        }

        /// <summary>
        /// Clones the slider prefab into every matching tab; the initial value is set before the
        /// listener is added, so it does not fire the callback.
        /// </summary>
        private void addSlider(string tabName, UnityAction<float> onValueChange, float initialValue = 0) {
            var tab = _tabs.TabObjects.Where(x => x.Name == tabName);
            foreach (var t in tab) {
                var go = GameObject.Instantiate(_links.SliderPrefab, t.TabObject.transform);
                var slider = go.GetComponent<Slider>();
                slider.value = initialValue;
                slider.onValueChanged.AddListener(onValueChange);
            }
        }

        public void ToggleStorage() {
            var data = UIDataUtils.StorageWindowData(1);
            ui.Toggle(data);
            ToggleConsole();
        }

        /// <summary>
        /// Despite the name this only closes the window registered as DebugWindow and never reopens
        /// it.
        /// </summary>
        public void ToggleConsole() {
            ui.Close("DebugWindow");
        }

        public void ToggleNer() {
            // Opens the resource window with three fixed item points of type 0 and their counts,
            // then closes the debug window.
            ResourceCmds.OpenNer(new List<ItemPoint>() {
                new ItemPoint(0, 12, 25),
                new ItemPoint(0, 13, 17),
                new ItemPoint(0, 14, 8)
            });

            ToggleConsole();
        }

        public void ToggleShop() {
            var data = UIDataUtils.ShopWindowData();
            ui.Toggle(data);
            ToggleConsole();
        }

        public void ToggleLevel() {
            var data = UIDataUtils.LevelWindowData();
            ui.Toggle(data);
            ToggleConsole();
        }

        public void ToggleOrders() {
            // Opens the order desk with a null argument and leaves the debug window open.
            OrderCommands.OpenDesk(null);
        }
    }
}
