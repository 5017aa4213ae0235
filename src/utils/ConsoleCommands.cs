/*
 * A text command console for debug use. Init registers named handlers in a list. FireCommand
 * splits a typed line into the command word and its argument text, finds the first handler
 * registered under that word, and logs what it returns. Handlers reach game systems through the
 * injected services: granting items through AdminController, moving or focusing objects in the
 * current location, opening windows, switching UI interactivity, running tutorial processes, and
 * quest and crafting actions. Init must run before FireCommand, because the list starts empty. A
 * few handlers keep toggle state in fields between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brirerix.controller;
using Brirerix.controller.app;
using Brirerix.controller.movement;
using Brirerix.controller.orders;
using Brirerix.controller.quests;
using Brirerix.controller.serialCrafting;
using Brirerix.controller.trash;
using Brirerix.controller.utils;
using Brirerix.confs;
using Brirerix.confs.utils;
using Brirerix.gameObjs;
using Brirerix.gameObjs.trash;
using Brirerix.gui;
using Brirerix.gui.controls.hints;
using Brirerix.gui.controls.options;
using Brirerix.gui.core;
using Brirerix.gui.debug;
using Brirerix.gui.utils;
using Brirerix.inputs;
using Brirerix.items;
using Brirerix.locations;
using Brirerix.locations.cmds;
using Brirerix.model;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.proxy.quests;
using Brirerix.model.provider;
using Brirerix.modules.resource;
using Brirerix.modules.resource.cmds;
using Brirerix.net.bridge;
using Brirerix.net.http;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script;
using Brirerix.script.scenario.common;
using Brirerix.service;
using Brirerix.utils;
using Mivotix.Di;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Object = System.Object;
using Brirerix.model.proxy.movement;
using Brirerix.analytics.cmds;

namespace Brirerix.utils {
    public class ConsoleCommands {
        [Inject] public IResourceCmds ResourceCmds;
        /// <summary>
        /// Service (the net bridge) and service (ServiceManager) are different objects; trashRemove
        /// passes service.key to Service.AddItems.
        /// </summary>
        [Inject] public INetBridge_Service Service;
        [Inject] public ServiceManager service;
        [Inject] public AppPath path;
        [Inject] public UIDataUtils UIDataUtils;
        [Inject] public IUIRootManager ui;
        [Inject] public UIRootMngProxy UIProxy;
        [Inject] public FlyMessageCmds FlyMessageCmds;
        [Inject] public ILocationModule LocationModule;
        [Inject] public TrashCmds TrashCmds;
        [Inject] public KeyObjectProvider KeyObjectProvider;
        [Inject] public ProccessBuilder ProccessBuilder;
        [Inject] public ILocationCmds LocationCmds;
        [Inject] public BrirerixObjectProxy BrirerixObjectProxy;
        [Inject] public IBrirerixObjectModelFactory BrirerixObjectModelFactory;
        [Inject] public MovementCmds MovementCmds;
        [Inject] public LocalizeTextProvider LocalizeTextProvider;
        [Inject] public INetBridge_GameObjectUtils NetBridge_GameObjectUtils;
        [Inject] public AdminController AdminController;
        [Inject] public OrderCommands OrderCommands;
        [Inject] public ILockCmds LockCmds;
        [Inject] public UIInteractiveSystem UIInteractiveSystem;
        [Inject] public IInjector Injector;
        [Inject] public UIUtils UIUtils;
        [Inject] public AppContext AppContext;
        [Inject] public ISerialCraftingCmds SerialCraftingCmds;
        [Inject] public QuestCmds QuestCmds;
        [Inject] public QuestProxy QuestProxy;
        [Inject] public GameWorldCmds GameWorldCmds;
        
        /// <summary>
        /// Filled by Init and searched in order by GetCommand. Duplicate names are kept, and the
        /// first one registered wins.
        /// </summary>
        private List<ConsoleCommand> _cmds = new List<ConsoleCommand>();
        /// <summary>
        /// The drag icon created by the first dndIcon call and closed by the next; null while none
        /// is shown.
        /// </summary>
        private DndIconCtrl _d;
        /// <summary>
        /// The id of the loading overlay shown by preloader2; -1 means no overlay is up.
        /// </summary>
        private int _lockId = -1;
        
        /// <summary>
        /// Must run before FireCommand. The order of the AddCommand calls is the order GetCommand
        /// searches.
        /// </summary>
        public void Init() {
            // The console shows what the log receives.
            new Brirerix.gui.controls.debug.DebugLogController().Init();
            AddCommand("item.add","Зачислить итемки (тип,ид,количество)",AddItem," type id count");
            AddCommand("item.addr","Зачислить ресурсы тип 0  (ид,количество)",AddRes,"id count");
            AddCommand("item.addc","Зачислить монеты тип 0 ид=2  (количество)",AddCoins,"count");
            AddCommand("item.addd","Зачислить алмазы тип 0 ид=1  (количество)",AddDiamonds,"count");
            AddCommand("item.addxp","Зачислить опыт тип 0 ид=0  (количество)",AddXP,"count");
            AddCommand("item.remove","Удалить все ресурсы",RemoveResources);
            AddCommand("clr","Очистить консоль",Clear);
            AddCommand("sprint","Print all Settings Prorerties (filter)",PrintAll);
            AddCommand("trash.r","RemoveAll trash",trashRemove);
            AddCommand("ui.activate","Меняем интерактивность UI по ключу на true",uiActivate);
            AddCommand("ui.deactivate","Меняем интерактивность UI по ключу на false",uiDectivate);
            AddCommand("ui.activate.all","Меняем интерактивность UI по ключу на true",uiActivateAll);
            AddCommand("ui.deactivate.all","Меняем интерактивность UI по ключу на false",uiDectivateAll);
            AddCommand("tutorialMain","Run tutorial main part (N)",RunTutorialMain);
            AddCommand("tutorialBuyShopGoods","tutorial BuyShopGoods test (buyObjectId)",RunTutorialBuyShopGoods);
            AddCommand("testMove","testMove",TestMove);
            AddCommand("testText","testText",TestText);
            AddCommand("serverError","serverError",ServerError);
            AddCommand("order.setHero","order.setHero",orderSetHero);
            AddCommand("cachePath","cachePath",cachePath);
            AddCommand("ui.preloader2","preloader2",preloader2);
            AddCommand("UnityAnalyticsTest","UnityAnalyticsTest",UnityAnalyticsTest);
            AddCommand("WindowProfile","WindowProfile",WindowProfile);
            AddCommand("ui.dndIcon","dndIcon",dndIcon);
            AddCommand("payment.validation.off","Отключение валидации платежей",PaymentValidationOff);
            AddCommand("craft7000.start","craft7000.start",craft7000_start);
            AddCommand("craft7000.skip","craft7000.skip",craft7000_skip);
            AddCommand("quest.print","Показать список квестов",printQuest);
            AddCommand("quest.complete","Завершить квест (id)",completeQuest," id");
            AddCommand("focus","focus (id)",focus," id");
        }

        /// <summary>
        /// Parses the argument as an object id in the current location. A missing object shows a
        /// floating message instead of focusing, and a non-numeric argument throws from
        /// Int32.Parse.
        /// </summary>
        private string focus(string arg) {
            int id = Int32.Parse(arg);
            BrirerixObjectModel model = LocationModule.Current.GetObjectById(id);
            if (model == null) {
                FlyMessageCmds.FlyMessage(new TextData() {Value = String.Format("No object! id={0}", id)});
            }
            else {
                GameWorldCmds.FocusOnGameObject(model, true);
            }
            return string.Empty;
        }
        
        /// <summary>
        /// For example, "item.addr 3 50" splits into "item.addr", "3" and "50", so the command is
        /// "item.addr" and the argument is "3 50". The split is on single spaces, so a leading
        /// space makes the command word empty, and a double space leaves an empty token inside the
        /// argument.
        /// </summary>
        public void FireCommand(string str) {
            if(string.IsNullOrEmpty(str))return;
            String[] tokens = str.Split(new []{' '});
            if (tokens.Length > 0) {
                String command = tokens[0];
                // The words after the command are passed on as one argument ("item.addr" takes "id count").
                String prm = tokens.Length>1?String.Join(" ", tokens, 1, tokens.Length-1):String.Empty;
                ConsoleCommand cmd = GetCommand(command);
                if (cmd == null) {
                    UnityEngine.Debug.LogWarning(String.Format("Unknown command {0}",command));
                    return;
                }
                // Exceptions from a handler, such as a failed Int32.Parse, are not caught here.
                // Only a null result skips logging; String.Empty is logged as an empty entry.
                String result = cmd.Action(prm);
                if (result != null) {
                    UnityEngine.Debug.Log(result);
                }
            }
        }

        /// <summary>
        /// A linear, case-sensitive exact match that returns the first command with that name, or
        /// null.
        /// </summary>
        public ConsoleCommand GetCommand(String cmd) {
            foreach (ConsoleCommand command in _cmds) {
                if (command.Cmd == cmd) {
                    return command;
                }
            }
            return null;
        }

        /// <summary>
        /// Appends without checking for an existing name.
        /// </summary>
        private void AddCommand(String cmd, String description, Func<string, string> action, String prms = null) {
            ConsoleCommand command = new ConsoleCommand();
            command.Cmd = cmd;
            command.Action = action;
            command.Description = description;
            _cmds.Add(command);
        }

        /// <summary>
        /// Writes one line per current quest with its uid, followed by one line per task with its
        /// type, needed count and progress. With no quests the result is empty.
        /// </summary>
        private String printQuest(String arg) {
            String result = String.Empty;
            foreach (QuestModel quest in QuestProxy.CurrentQuests.Values) {
                result += "questUid:"+quest.Uid+"\n";
                foreach (QuestTaskModel task in quest.Tasks) {
                    result += "task type: "+task.Type+" need: "+task.Count+" progress: "+task.Progress+"\n";
                }
            }
            return result;
        }

        /// <summary>
        /// Parses the argument as the quest uid passed to CompleteQuest; a non-number throws.
        /// </summary>
        private String completeQuest(String p) {
            int uid = Int32.Parse(p);
            QuestCmds.CompleteQuest(uid);
            return String.Empty;
        }

        /// <summary>
        /// Acts on object 7000 in the current location. The as-cast yields null if that object is
        /// missing or is not a SerialCraftObjectModel.
        /// </summary>
        private string craft7000_skip(string arg) {
            SerialCraftingCmds.SkipTime(LocationModule.Current.GetObjectById(7000) as SerialCraftObjectModel, null);
            return String.Empty;
        }

        /// <summary>
        /// Acts on the same object 7000 as craft7000_skip, calling AddTask with 77 as its second
        /// argument.
        /// </summary>
        private string craft7000_start(string arg) {
            SerialCraftingCmds.AddTask(LocationModule.Current.GetObjectById(7000) as SerialCraftObjectModel,77, null);
            return String.Empty;
        }

        /// <summary>
        /// Sets PaymentValidation on the purchaser to false; no command in this class sets it back.
        /// </summary>
        private string PaymentValidationOff(string arg) {
            AppContext.Purchaser.PaymentValidation = false;
            return String.Empty;
        }

        /// <summary>
        /// The first call gets a DndIconCtrl from the injector, initialises it with
        /// ItemPoint(0,0,1) and puts it at the origin. The next call closes it and clears _d, so
        /// calls alternate.
        /// </summary>
        private string dndIcon(string arg) {
            if (_d == null) {
                _d = Injector.GetInstance<DndIconCtrl>();
                _d.Init(new ItemPoint(0,0,1));
                _d.Position = new Vector3(0, 0, 0);
            }
            else {
                _d.Close();
                _d = null;
            }
            return String.Empty;
        }

        /// <summary>
        /// Opens the profile window with LocationLevel 12 on its data; the argument is ignored.
        /// </summary>
        private string WindowProfile(string arg) {
            UIRootData data = UIDataUtils.UIProfileData();
            data.Data = new UIProfileData(){LocationLevel = 12};
            ui.Open(data);
            return String.Empty;
        }

        /// <summary>
        /// Defaults the argument to "0.01" and parses it into MinTime with float.Parse, which
        /// follows the current culture. It then calls LevelUp for levels 0 to 99 on one instance,
        /// 100 calls in all.
        /// </summary>
        private String UnityAnalyticsTest(string param = null) {
            if (String.IsNullOrEmpty(param)) {
                param = "0.01";
            }
            CmdSendAnalyticsUnity cmd = Injector.GetInstance<CmdSendAnalyticsUnity>();
            cmd.MinTime = float.Parse(param);
            for (int i = 0; i < 100; i++) {
                cmd.LevelUp(i);
            }
            return String.Empty;
        }

        /// <summary>
        /// Alternates between two steps. With _lockId at -1 it takes a fresh UniqueId and shows
        /// loading with 0.5f; otherwise it hides the overlay under the stored id and resets the
        /// field to -1.
        /// </summary>
        private string preloader2(string arg) {
            if(_lockId == -1){
                _lockId = UniqueId.NewId;
                LockCmds.ShowLoading(_lockId,0.5f);
            }
            else {
                LockCmds.HideLoading(_lockId);
                _lockId = -1;
            }
            return String.Empty;
        }

        /// <summary>
        /// Returns the path of Unity's current write cache, which FireCommand then logs.
        /// </summary>
        private string cachePath(string arg) {
            return Caching.currentCacheForWriting.path;
        }

        /// <summary>
        /// The parsed argument becomes the second SetHero argument; the first is fixed at 0.
        /// </summary>
        private string orderSetHero(String hero) {
            OrderCommands.SetHero(0,Int32.Parse(hero));
            return String.Empty;
        }

        private string RemoveResources(string arg) {
            AdminController.RemoveResources();
            return String.Empty;
        }

        /// <summary>
        /// Both all-variants call ChangeGeneralInteractive with the same fixed key and differ only
        /// in the flag.
        /// </summary>
        private string uiDectivateAll(string arg) {
            UIInteractiveSystem.ChangeGeneralInteractive("dddd",false);
            return String.Empty;
        }

        private string uiActivateAll(string arg) {
            UIInteractiveSystem.ChangeGeneralInteractive("dddd",true);
            return String.Empty;
        }

        /// <summary>
        /// Calls Flip on the game-object bridge with -1000; the argument is ignored.
        /// </summary>
        private string ServerError(string arg) {
            NetBridge_GameObjectUtils.Flip(-1000);
            return String.Empty;
        }

        /// <summary>
        /// Looks up the same key twice in a row and logs both results. With no argument, a fixed
        /// default key is used.
        /// </summary>
        private String TestText(string arg = null)
        {
            arg = string.IsNullOrEmpty(arg) ? "Bubbles.Esme.frame2.Description" : arg;
            string str = LocalizeTextProvider.GetTextByFullKey(arg);
            Debug.Log("text= "+str);
            str = LocalizeTextProvider.GetTextByFullKey(arg);
            Debug.Log("text= "+str);
            return String.Empty;
        }

        /// <summary>
        /// Expects "dx,dy". With fewer than two comma-separated parts it returns without moving
        /// anything.
        /// </summary>
        private String TestMove(String arg) {
            String[] prms = arg.Split(new []{','});
            if (prms==null || prms.Length<2) {
                return String.Empty;
            }
            // Always moves object 817. If the current location has no mediator for it, a model is
            // built from its ObjectInfo with a virtual uid at (150,140) and added first.
            int id = 817;
            BrirerixObjectMediator mediator = LocationModule.Current.GetMediatorById(id);
            if (mediator == null) {
                ObjectInfo info = BrirerixObjectProxy.GetObjectInfo(id);
                StateModel model = new StateModel(-1)
                {
                    Id = info.Id,
                    Uid = BrirerixObjectUids.GetVirtualUid()
                };
                model.SetPosition(150,140);
                BrirerixObjectModel brirerixObjectModel = BrirerixObjectModelFactory.CreateModel(info, model);
                LocationCmds.AddObject(brirerixObjectModel);
            }
            BrirerixObjectModel obj = LocationModule.Current.GetObjectById(id);
            // The target is relative to the current position: "10,-5" on an object at (150,140)
            // gives (160,135). Parts that are not integers throw.
            MovementTask task = MovementUtils.InitTask(obj,obj.X+Int32.Parse(prms[0]),obj.Y+Int32.Parse(prms[1]));
            // Pathfinding is off and flipping is on. walk2 plays during the move and idle at the
            // end.
            task.UsePathFinder = false;
            task.UseFlipping = true;
            task.MoveAnimation = "walk2";
            task.FinishAnimation = "idle";
            MovementCmds.Move(task);
            return String.Empty;
        }

        /// <summary>
        /// Closes the UI under the key "DebugWindow" before a tutorial process starts.
        /// </summary>
        private void CloseDebugPanel() {
            ui.Close("DebugWindow");
        }

        /// <summary>
        /// Parses the trimmed argument as the shop object id, closes the debug window, and runs
        /// BuyShopGoods with that id and 1.
        /// </summary>
        private String RunTutorialBuyShopGoods(string arg) {
            int nextBuyObjectId = Int32.Parse(arg.Trim());
            CloseDebugPanel();
            ProccessBuilder.BuildAndRun(new BuyShopGoods(nextBuyObjectId,1));
            return "Done";
        }

        /// <summary>
        /// After trimming, "1" to "4" map to TutorialLevel0, TutorialLevel1, TutorialLevel2 and
        /// TutorialTrees. The window closes only on a match; any other argument just returns "Bad
        /// argument".
        /// </summary>
        private String RunTutorialMain(string arg) {
            arg = arg.Trim();
            if (arg.Equals("1")) {
                CloseDebugPanel();
                ProccessBuilder.BuildAndRun(new TutorialLevel0());
                return "TutorialMainPart1 started";
            }
            if (arg.Equals("2")) {
                CloseDebugPanel();
                ProccessBuilder.BuildAndRun(new TutorialLevel1());
                return "TutorialMainPart2 started";
            }
            if (arg.Equals("3")) {
                CloseDebugPanel();
                ProccessBuilder.BuildAndRun(new TutorialLevel2());
                return "TutorialMainPart3 started";
            }
            if (arg.Equals("4")) {
                CloseDebugPanel();
                ProccessBuilder.BuildAndRun(new TutorialTrees());
                return "TutorialMainPart4 started";
            }
            return "Bad argument";
        }

        /// <summary>
        /// Looks up the key object named by the argument. An unknown name changes nothing and still
        /// returns String.Empty.
        /// </summary>
        private String uiDectivate(String arg) {
            IKeyObject obj = KeyObjectProvider.GetObject(arg);
            if (obj != null) {
                UIInteractiveSystem.RemoveInteractive(obj.GetObjectKey());
            }
            return String.Empty;
        }

        /// <summary>
        /// The counterpart of uiDectivate: it adds the found object's key to the interactive set,
        /// and an unknown name does nothing.
        /// </summary>
        private String uiActivate(String arg) {
            IKeyObject obj = KeyObjectProvider.GetObject(arg);
            if (obj != null) {
                UIInteractiveSystem.AddInteractive(obj.GetObjectKey());
            }
            return String.Empty;
        }

        /// <summary>
        /// For each trash object chosen by filterTrash that has a non-empty Input list, it logs the
        /// object id. It then sends the inputs through Service with service.key, processes them
        /// through ResourceCmds, and clicks the trash, in that order.
        /// </summary>
        private String trashRemove(String arg) {
            List<BrirerixObjectModel> list = LocationModule.Current.GetObjects(filterTrash);
            foreach (BrirerixObjectModel model in list) {
                TrashInfo info = model.Info.MainModuleInfo as TrashInfo;
                if (info != null && info.Input != null && info.Input.Count > 0) {
                    Debug.Log("Треш срублен id="+model.Info.Id);
                    Service.AddItems(service.key,info.Input);
                    ResourceCmds.Process(info.Input,false,true);
                    TrashCmds.Click(model,false);
                }
            }
            return String.Empty;
        }
        
        /// <summary>
        /// Accepts objects whose main module id is 5 and whose info is a TrashInfo with HasInput
        /// set.
        /// </summary>
        private Boolean filterTrash(BrirerixObjectModel obj) {
            if (obj.Info.MainModuleInfo.ModuleId.id == 5) {
                TrashInfo info = obj.Info.MainModuleInfo as TrashInfo;
                if (info!=null && info.HasInput) {
                    return true;
                }
            }
            return false;
        }

        private Boolean acceptService() {
            if (String.IsNullOrEmpty(service.key)) {
                FlyMessageCmds.FlyMessage(new TextData(){Value="Доступно разработчикам"});
                return false;
            }
            return true;
        }

        /// <summary>
        /// Closes each opened UI whose data has CloseByBackgroundClick set. A null or empty list
        /// does nothing.
        /// </summary>
        public void CloseAllClosableUI() {
            List<UIRootData> list = UIProxy.GetOpenedDatas();
            if (list!=null && list.Count>0) {
                foreach (UIRootData data in list) {
                    if (data.CloseByBackgroundClick) {
                        ui.Close(data.UniKey);
                    }
                }
            }
        }

        /// <summary>
        /// Passes the argument unchanged to Settings.PrintAll as its filter.
        /// </summary>
        private String PrintAll(String arg) {
            Settings.PrintAll(arg);
            return String.Empty;
        }

        /// <summary>
        /// Empties the stored log, and the Clear signal makes an open console reload its now empty
        /// list. The returned "clr" is then logged by FireCommand, so it becomes the first entry of
        /// the fresh log.
        /// </summary>
        private String Clear(String arg) {
            Brirerix.gui.controls.debug.DebugLogController.Logs.Clear();
            Brirerix.gui.controls.debug.DebugLogController.Clear.dispatch();
            return "clr";
        }
        
        /// <summary>
        /// A null argument gives "uncorrect params". FireCommand passes String.Empty rather than
        /// null, and an empty string splits into one part and fails the count check below.
        /// </summary>
        public String AddItem(string p) {
            if (p == null) {
                return "uncorrect params"; 
            }
            // The parts are split by spaces, or else by slashes, e.g. "0/2/100" gives type 0, id 2,
            // count 100.
            String[] result = p.Contains(" ")? p.Split(new []{' '}):p.Split(new []{'/'});
            // Exactly three parts are required. "0  2 100" with a double space gives four parts
            // and is rejected; non-numeric parts throw from Int32.Parse.
            if (result.Length!=3) {
                return "uncorrect params";
            }
            int type = Int32.Parse(result[0]);
            int rid = Int32.Parse(result[1]);
            int count = Int32.Parse(result[2]);
            return AddItem(type,rid,count);
        }

        /// <summary>
        /// Encodes the item as "type/id/count", so (0, 2, 100) becomes "0/2/100". It passes this to
        /// AdminController.Service.addItems and returns a confirmation that includes the ItemPoint.
        /// </summary>
        private String AddItem(int type, int id, int count) {
            AdminController.Service.addItems(type + "/" + id + "/" + count);
            return "Зачисленны итемки на склад "+new ItemPoint(type,id,count);
        }
        
        /// <summary>
        /// Takes exactly two space-separated numbers as id and count, with type fixed at 0, so "5
        /// 20" becomes AddItem(0, 5, 20). Slashes are not accepted here.
        /// </summary>
        private String AddRes(string p) {
            if (p == null) {
                return "uncorrect params"; 
            }
            String[] result = p.Split(new []{' '});
            if (result.Length!=2) {
                return "uncorrect params";
            }
            int id = Int32.Parse(result[0]);
            int count = Int32.Parse(result[1]);
            int type = 0;
            return AddItem(type,id,count);
        }

        /// <summary>
        /// Coins, diamonds and experience are the fixed ids 2, 1 and 0 of type 0. An empty argument
        /// throws from Int32.Parse.
        /// </summary>
        private String AddCoins(string p) {
            int c = Int32.Parse(p);
            return AddItem(0, 2, c);
        }
        
        private String AddDiamonds(string p) {
            int c = Int32.Parse(p);
            return AddItem(0, 1, c);
        }
        
        private String AddXP(string p) {
            int c = Int32.Parse(p);
            return AddItem(0, 0, c);
        }
    }
}
