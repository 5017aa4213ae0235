/*
 * Builds the tree of entries for the debug window and the actions those entries run. execute
 * replaces Data with a root item holding a fixed list of top-level buttons, then finds each
 * section by its label with GetByLabel and passes it to a configurate method. That method sets the
 * section's State string and, for every section except Console, fills its InnerItems with buttons
 * or read-only properties. Buttons carry AcceptAction delegates that call injected controllers or
 * the private helpers below, which toggle scene objects, change Unity's time scale, restart
 * tutorial scripts or fake errors. The three nested test runners subscribe to the global per-frame
 * signal and remove themselves after a fixed span of real time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Glib.utils.commands;
using Brirerix;
using Brirerix.app;
using Brirerix.controller.google;
using Brirerix.controller.quests;
using Brirerix.gui.core;
using Brirerix.gui.debug;
using Brirerix.gui.utils;
using Brirerix.locations;
using Brirerix.model.google;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.proxy.quests;
using Brirerix.net;
using Brirerix.script;
using Brirerix.script.core;
using Brirerix.service;
using Brirerix.utils;
using Brirerix.utils.appTime;
using Brirerix.utils.events;
using Brirerix.net.bridge;
using Brirerix.ov.info;
using Brirerix.logSystem.commands;
using Brirerix.logSystem;
using Mivotix.Di;
using UnityEngine;

/// <summary>
/// Команда конфигурации меню.
/// </summary>
namespace Brirerix.gui.controls.debug 
{
    /// <summary>
    /// A command whose execute builds the menu model. All [Inject] fields must be filled before
    /// execute runs. Entries such as AdminController.AddCoins are method groups, and C# binds them
    /// to the instance while the menu is being built. Taking a method group from a null instance
    /// throws NullReferenceException at that point, not when the button is pressed.
    /// </summary>
    public class CmdConfigurateDebugWindow : ICommand
    {
        [Inject]
        public IInjector injector;
        
        [Inject]
        public ServiceManager service;
        
        [Inject]
        public ILocationModule LocationModule;

        [Inject]
        public AppContext AppContext;

        [Inject]
        public UIDataUtils UIDataUtils;

        [Inject]
        public ScriptCmds ScriptCmds;

        [Inject]
        public ProccessCycle ProccessCycle;

        [Inject]
        public IUIRootManager ui;
        
        [Inject]
        public INetBridge_GameObjectUtils NetBridge_GameObjectUtils;

        [Inject]
        public UIPending UIPending;

        [Inject]
        public AdminController AdminController;

        [Inject]
        public ScriptProxy ScriptProxy;

        [Inject]
        public QuestCmds QuestCmds;

        [Inject]
        public ResourceProxy ResourceProxy;

        [Inject]
        public ILogCommands LogCommands;

        [Inject]
        public AppTimeService AppTime;

        [Inject]
        public QuestProxy QuestProxy;

        [Inject]
        public AppProxy AppProxy;

        [Inject]
        public NetSignals NetSignals;

        /// <summary>
        /// The root of the menu tree. Every call to execute assigns a new object here, so a holder
        /// of the old reference keeps the old tree.
        /// </summary>
        public DebugItemData Data;

        public void execute()
        {
            Data = new DebugItemData();

            // Order of insertion is the order of the top-level entries. The section lookups
            // further down find entries by label, not by position.
            Data.InnerItems = new List<DebugItemData>();

            // The only top-level entry with an action of its own. The other top-level buttons have
            // no AcceptAction and act only as containers for the sections filled below.
            var closeDebugItem = new DebugItemDataButton()
            {
                Label     = "Close",
                AcceptAction = closeDebug,
            };

            Data.InnerItems.Add(closeDebugItem);
            
            // No configurate call below targets "None", so this entry gets no State and no inner
            // items from this class.
            Data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "None",
            });
            
            Data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Resources",
            });
            
            Data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Time",
            });
            
            Data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Utils",
            });
            
            Data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Tmp",
            });
            
            Data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Console",
            });
            
            Data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Stat",
            });
            
            Data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Tutors",
            });
            
            Data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "BG",
            });
            
            Data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Quest",
            });

            // Each label passed here must match, character for character, a label added above.
            // Each configurate call touches only the item it is given, so these calls can run in
            // any order.
            configurateConsole(Data.GetByLabel("Console"));
            configurateTime(Data.GetByLabel("Time"));
            configurateUtils(Data.GetByLabel("Utils"));
            configurateResources(Data.GetByLabel("Resources"));
            configurateTmp(Data.GetByLabel("Tmp"));
            configurateTutorial(Data.GetByLabel("Tutors"));
            configurateBg(Data.GetByLabel("BG"));
            configurateStatistic(Data.GetByLabel("Stat"));
            configurateQuest(Data.GetByLabel("Quest"));
        }

        /// <summary>
        /// Both quest buttons pick a random quest that is not yet completable. CompleteQuest stops
        /// after reporting completion through ServiceManager, while RemoveQuest also calls
        /// QuestCmds.CompleteQuest.
        /// </summary>
        private void configurateQuest(DebugItemData data)
        {
            // State is a plain string read by the window's view. This class uses "list",
            // "PropertyList" and "Console", so a spelling change here has to match the view.
            data.State = "list";

            data.InnerItems = new List<DebugItemData>();

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "CompleteQuest",
                AcceptAction = completeQuest,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "RemoveQuest",
                AcceptAction = completeQuestAndRemove,
            });
        }

        /// <summary>
        /// Does the same as the public ToggleConsole, which also closes the window registered as
        /// "DebugWindow".
        /// </summary>
        private void closeDebug()
        {
            ui.Close("DebugWindow");
        }

        private void configurateStatistic(DebugItemData data)
        {
            // Items in a "PropertyList" section are DebugItemDataProperty entries whose
            // GetValueFunction returns a string. The function is stored, not called, so a value
            // reflects state at the moment the view calls it, not the moment the menu was built.
            data.State = "PropertyList";

            data.InnerItems = new List<DebugItemData>();

            // getXP, getDiamonds and getCoins read ResourceProxy.RealStore on each call. They are
            // declared in the configurateStatistic region further down.
            data.InnerItems.Add(new DebugItemDataProperty()
            {
                Label     = "XP",
                GetValueFunction = getXP,
            });
            
            data.InnerItems.Add(new DebugItemDataProperty()
            {
                Label     = "Diamonds",
                GetValueFunction = getDiamonds,
            });
            
            data.InnerItems.Add(new DebugItemDataProperty()
            {
                Label     = "Coins",
                GetValueFunction = getCoins,
            });
            
            // The lambdas read the AppTime field when they are called, unlike the method-group
            // buttons, which bind their instance while the menu is being built.
            data.InnerItems.Add(new DebugItemDataProperty()
            {
                Label     = "GetInitDuration",
                GetValueFunction = ()=>AppTime.GetInitDuration().ToString()
            });
            
            data.InnerItems.Add(new DebugItemDataProperty()
            {
                Label     = "GetDurationFromInitComplete",
                GetValueFunction = ()=>AppTime.GetDurationFromInitComplete().ToString()
            });
            
            data.InnerItems.Add(new DebugItemDataProperty()
            {
                Label     = "GetInactiveTimeFromInitComplete",
                GetValueFunction = ()=>AppTime.GetInactiveTimeFromInitComplete().ToString()
            });
            
            data.InnerItems.Add(new DebugItemDataProperty()
            {
                Label     = "GetInactiveTimeInitialize",
                GetValueFunction = ()=> AppTime.GetInactiveTimeInitialize().ToString()

            });
        }

        private void configurateBg(DebugItemData data)
        {
            // The WorldCamera button flips the camera's enabled flag. Spine walks the whole world
            // hierarchy, and every other entry here toggles direct children of WorldLayer picked
            // by a name filter.
            data.State = "list";

            data.InnerItems = new List<DebugItemData>();

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "WorldCamera",
                AcceptAction = ToggleWorldCamera,
            });

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Background",
                AcceptAction = ToggleBackground,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Regions",
                AcceptAction = ToggleRegions,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Animals",
                AcceptAction = ToggleAnimals,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Spine",
                AcceptAction = ToggleSpine,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Objects",
                AcceptAction = ToggleObjects,
            });

            // Uses AllNonBgObjectsFilter, the negation of BackgroundObjectsFilter. It toggles
            // every direct child of WorldLayer except those whose names start with "background" or
            // "foreground".
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label = "ObjectsExeptBackground",
                AcceptAction = ToggleNoNBgObjects,
            });
        }

        private void configurateTime(DebugItemData data)
        {
            // The first three buttons change Unity's Time.timeScale directly. The rest hand off to
            // AdminController methods, bound as method groups when this section is built.
            data.State = "list";

            data.InnerItems = new List<DebugItemData>();

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Time x2",
                AcceptAction = timemul2,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Time x1/2",
                AcceptAction = timediv2,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Time Reset",
                AcceptAction = timeReset,
            });
            
            // A method group needs AdminController to be non-null at this point. If it is null,
            // building the menu throws, and nothing happens later on the button press.
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "+10 sec",
                AcceptAction = AdminController.Future10Sec,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "+1 min",
                AcceptAction = AdminController.Future1Min,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "+10 min",
                AcceptAction = AdminController.Future10Min,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "+1 hour",
                AcceptAction = AdminController.Future1Hour,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "+5 hour",
                AcceptAction = AdminController.Future5Hour,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "+1 day",
                AcceptAction = AdminController.Future1Day,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "+1 week",
                AcceptAction = AdminController.Future1Week,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "+10 min FAKE",
                AcceptAction = AdminController.Future10MinuteFake,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "+1 hour FAKE",
                AcceptAction = AdminController.Future1HourFake,
            });
        }

        private void configurateUtils(DebugItemData data)
        {
            // This section mixes window toggles, app-level actions and deliberate error triggers.
            data.State = "list";

            data.InnerItems = new List<DebugItemData>();

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "to RocketChat",
                AcceptAction = vslack,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Kill",
                AcceptAction = kill,
            });

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Pause",
                AcceptAction = pause,
            });

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "TogglePending",
                AcceptAction = togglePending,
            });

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "ShowPopupPoints",
                AcceptAction = ShowPopupPoints,
            });

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "ReloadApp",
                AcceptAction = ReloadApp,
            });

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "ToggleUI",
                AcceptAction = ToggleUI,
            });

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "ToggleDebugUI",
                AcceptAction = ToggleDebugUI,
            });

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "ToggleMap",
                AcceptAction = ToggleMap,
            });
            
            // Calls the private CompleteQuest below, which passes the fixed argument 2 to
            // QuestCmds.CompleteQuest instead of a Uid from the current quest list.
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "QuestCmpl(0)",
                AcceptAction = CompleteQuest
            });

            // Each press flips the world camera between orthographic and perspective projection.
            // Two presses restore the original mode.
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "ToggleOrtho",
                AcceptAction = ()=> AppContext.WorldCamera.orthographic = !AppContext.WorldCamera.orthographic
            });
            
            // simulateServerError calls NetBridge_GameObjectUtils.Flip with -999, while the SE8328
            // entry in the Tmp section dispatches on NetSignals instead.
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "server error",
                AcceptAction = simulateServerError
            });
            
            // The exception thrown by simulateUnhandledError is not caught in this class. It
            // leaves through the AcceptAction delegate into whatever code invoked the button.
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "unhandled error",
                AcceptAction = simulateUnhandledError
            });

            // Flips pause through Brirerix.app.AppData.Application based on its IsPaused flag. The
            // Pause entry above goes through AppData.App and AppProxy.IsActive instead.
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "test pause",
                AcceptAction = simulatePause
            });
        }

        private void configurateTutorial(DebugItemData data)
        {
            // "start" runs tutorials with the current Settings flags and the current scripts left
            // in place. The three mode entries first set both tutorial flags and destroy all
            // running scripts.
            data.State = "list";

            data.InnerItems = new List<DebugItemData>();

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "start",
                AcceptAction = runTutorial,
            });

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "stop",
                AcceptAction = stopScripts,
            });

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "start mode.AutoRestart",
                AcceptAction = tutorWithAutoRestart,
            });

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "start mode.AutoStop",
                AcceptAction = tutorWithAutoStop,
            });

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "start mode.Normal",
                AcceptAction = tutorNormal,
            });
        }

        private void configurateTmp(DebugItemData data)
        {
            // The three runner entries at the end build a new runner object on every press. Two
            // quick presses therefore run two runners, each subscribed to the frame signal on its
            // own.
            data.State = "list";

            data.InnerItems = new List<DebugItemData>();

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "GoogleAuth",
                AcceptAction = GoogleAuth,
            });

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "GoogleAuthSilent",
                AcceptAction = GoogleAuthSilent,
            });

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "GoogleSignOut",
                AcceptAction = GoogleSignOut,
            });

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "GoogleRevokeAccess",
                AcceptAction = GoogleRevokeAccess,
            });

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "+GoogleAuth",
                AcceptAction = GoogleAuthPlus,
            });

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "QuestListWindow",
                AcceptAction = openQuestListWindow,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "SE8328",
                AcceptAction = SE8328,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Crafting2",
                AcceptAction = ToggleCraft2,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "TestRequest",
                AcceptAction = TestRequest,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "TestBundleLoad0",
                AcceptAction = TestBundleLoad0,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "TestBundleLoad1",
                AcceptAction = TestBundleLoad1,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "OrdersLockTest",
                AcceptAction = () =>
                {
                    // InstantiateUnmapped builds the nested class through the injector, which
                    // fills its [Inject] GlobalTimer and UiRootManager fields before Run is
                    // called.
                    var cmd = injector.InstantiateUnmapped<OrdersLockTest>();
                    cmd.Run();
                },
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "RandomClickTest",
                AcceptAction = () =>
                {
                    var cmd = injector.InstantiateUnmapped<RandomClickTest>();
                    cmd.Run();
                },
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "ScreenCursorPosition",
                AcceptAction = () =>
                {
                    var cmd = injector.InstantiateUnmapped<ScreenCursorPositionTracker>();
                    cmd.Run();
                },
            });
        }
        
        private void completeQuestAndRemove()
        {
            // The candidates are the current quests whose CanComplete is false. If every current
            // quest can already complete, or there are none, the array is empty and nothing
            // happens.
            var questUids = QuestProxy.CurrentQuests.Values.Where(x=> !x.CanComplete).ToArray();

            if (questUids.Length > 0)
            {
                // For example, with 3 candidates the call is Mat.RandomInt(0, 2), and the result
                // indexes the filtered array, not the quest dictionary.
                var quest = questUids[Mat.RandomInt(0, questUids.Length - 1)];

                if (quest != null)
                {
                    if (!quest.CanComplete)
                    {
                        // Each task is updated with its own Index and Count through QuestCmds
                        // before completion is reported, so tasks are processed in the order the
                        // Tasks collection yields them.
                        foreach (QuestTaskModel task in quest.Tasks)
                        {
                            QuestCmds.UpdateQuest(quest.Uid, task.Index, task.Count);
                        }

                        // This report goes through ServiceManager, and the QuestCmds.CompleteQuest
                        // call below then runs for the same Uid. That second call is the only
                        // difference from completeQuest.
                        service.QuestComplete(quest.Uid);
                    }

                    QuestCmds.CompleteQuest(quest.Uid);
                }
            }
        }
        
        private void completeQuest()
        {
            // Same selection and task updates as completeQuestAndRemove, but it stops after
            // ServiceManager.QuestComplete and never calls QuestCmds.CompleteQuest.
            var questUids = QuestProxy.CurrentQuests.Values.Where(x=> !x.CanComplete).ToArray();

            if (questUids.Length > 0)
            {
                var quest = questUids[Mat.RandomInt(0, questUids.Length - 1)];

                if (quest != null)
                {
                    foreach (QuestTaskModel task in quest.Tasks)
                    {
                        QuestCmds.UpdateQuest(quest.Uid, task.Index, task.Count);
                    }

                    service.QuestComplete(quest.Uid);
                }
            }
        }

        private void simulatePause()
        {
            // Passes the negation of the current IsPaused value, so each press alternates between
            // pausing and resuming.
            Brirerix.app.AppData.Application.OnApplicationPause(!Brirerix.app.AppData.Application.IsPaused);
        }

        private void TestRequest()
        {
            injector.InstantiateUnmapped<CmdTestRequest>().Execute();
        }
        
        private void TestBundleLoad1()
        {
            // The two bundle tests differ only in the flag given to
            // ComTestBundleLoadError.Execute: TestBundleLoad0 passes true and TestBundleLoad1
            // passes false.
            injector.InstantiateUnmapped<ComTestBundleLoadError>().Execute(false);
        }
        
        private void TestBundleLoad0()
        {
            injector.InstantiateUnmapped<ComTestBundleLoadError>().Execute(true);
        }

        private void configurateConsole(DebugItemData data)
        {
            // Only the State is set. No InnerItems list is assigned here, so the view has to
            // handle "Console" without a child list from this class.
            data.State = "Console";
        }

        private void configurateResources(DebugItemData data)
        {
            // Every entry here is bound to an AdminController method. The amounts given to the
            // player are decided there, not by these labels.
            data.State = "list";

            data.InnerItems = new List<DebugItemData>();

            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "+100 000 Coins",
                AcceptAction = AdminController.AddCoins,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "+100 00 Diamonds",
                AcceptAction = AdminController.AddDiamonds,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "+1 XP",
                AcceptAction = AdminController.AddXP1,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "+10 XP",
                AcceptAction = AdminController.AddXP10,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "+100 XP",
                AcceptAction = AdminController.AddXP100,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "+1000 XP",
                AcceptAction = AdminController.AddXP1000,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "+10000 XP",
                AcceptAction = AdminController.AddXP10000,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "LevelUp",
                AcceptAction = AdminController.LevelUp,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Give All Res",
                AcceptAction = AdminController.AddAllElements,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Give All Element Cards",
                AcceptAction = AdminController.AddAllElementCards,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Give All Obj",
                AcceptAction = AdminController.AddAllObjects,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Remove All Res",
                AcceptAction = AdminController.RemoveResources,
            });
            
            data.InnerItems.Add(new DebugItemDataButton()
            {
                Label     = "Remove All ITEMS",
                AcceptAction = AdminController.RemoveAllItems,
            });
        }

        private void SE8328()
        {
            // Dispatches the server-error signal with the channel string "main", code 8328 and a
            // message, so listeners react as they would to that error.
            NetSignals.SERVER_ERROR.dispatch("main",8328,"simulatedError");
        }

        private void ToggleCraft2()
        {
        }

        #region configurateStatistic

        private string getXP()
        {
            // Each getter converts the current RealStore value with ToString when the view asks
            // for it. No value is cached here.
            return ResourceProxy.RealStore.Xp.ToString();
        }
        
        private string getDiamonds()
        {
            return ResourceProxy.RealStore.Diamonds.ToString();
        }
        
        private string getCoins()
        {
            return ResourceProxy.RealStore.Coins.ToString();
        }

        #endregion
        
        private void ToggleNoNBgObjects()
        {
            // Every direct child of WorldLayer whose name does not start with "background" or
            // "foreground" is flipped.
            ToggleObjects(AllNonBgObjectsFilter);
        }
        
        private void ToggleObjects()
        {
            ToggleObjects(AllObjectsFilter);
        }
        
        private void ToggleSpine()
        {
            // Starts the depth-first walk at WorldLayer. Unlike ToggleObjects, this walk goes
            // below the direct children.
            ToggleSpineRecursive(AppContext.WorldLayer);
        }

        private void ToggleSpineRecursive(GameObject obj)
        {
            // The match is a substring test that includes a trailing space, so "Spine Hero"
            // matches but "SpineHero" does not.
            if (obj.name.Contains("Spine "))
            {
                // A matched object is flipped and the walk does not go into its children, so
                // "Spine " objects nested inside a matched one are left unchanged.
                obj.SetActive(!obj.activeInHierarchy);
            }
            else
            {
                // The child count is read once before the loop. Toggling active state does not
                // change the count, so the indexes stay valid.
                for (int i = 0, l = obj.transform.childCount; i < l; i++)
                {
                    ToggleSpineRecursive(obj.transform.GetChild(i).gameObject);
                }
            }
        }
        
        private static bool BackgroundObjectsFilter(string objectName)
        {
            // StartsWith(string) is case-sensitive, so "background_01" and "foreground" match
            // while "Background" does not.
            return objectName.StartsWith("background") || objectName.StartsWith("foreground");
        }

        private static bool AnimalObjectsFilter(string objectName)
        {
            // The name has to contain the dot as well, so "house.animal_cow" matches but
            // "animal_cow" does not.
            return objectName.Contains(".animal_");
        }

        private static bool RegionObjectsFilter(string objectName)
        {        
            // Matches names starting with "region_", for example "region_3". Like the background
            // filter, it is case-sensitive.
            return objectName.StartsWith("region_");
        }

        /// <summary>
        /// Accepts every name, so the Objects entry flips all direct children of WorldLayer.
        /// </summary>
        private static bool AllObjectsFilter(string objectName)
        {
            return true;
        }

        private static bool AllNonBgObjectsFilter(string objectName)
        {
            return !BackgroundObjectsFilter(objectName);
        }

        private void ToggleWorldCamera()
        {
            // Flips only the camera component's enabled flag. The camera's GameObject keeps its
            // own active state.
            AppContext.WorldCamera.enabled = !AppContext.WorldCamera.enabled;
        }

        private void ToggleRegions()
        {
            ToggleObjects(RegionObjectsFilter);
        }
        
        private void ToggleAnimals()
        {
            ToggleObjects(AnimalObjectsFilter);
        }
        
        private void ToggleBackground()
        {
            ToggleObjects(BackgroundObjectsFilter);
        }
        
        /// <summary>
        /// Applies the filter to direct children of WorldLayer only. Grandchildren are never
        /// tested, even when their names would match.
        /// </summary>
        private void ToggleObjects(Func<string, bool> filterFunc)
        {
            for (int i = 0, l = AppContext.WorldLayer.transform.childCount; i < l; i++)
            {
                Transform child = AppContext.WorldLayer.transform.GetChild(i);

                if (filterFunc.Invoke(child.gameObject.name))
                {
                    // The new state is the negation of activeInHierarchy, not activeSelf. While
                    // WorldLayer is hidden by ToggleMap, every child reads false and is set active
                    // on each press instead of being flipped.
                    child.gameObject.SetActive(!child.gameObject.activeInHierarchy);
                }
            }
        }
        
        private void ShowPopupPoints()
        {
            // Creates one marker for each mediator in the current location, at the spot where its
            // popup would appear.
            foreach (var obj in LocationModule.Current.Mediators)
            {
                // Starts from the map position of the mediator's grid cell. The popup offset and
                // the world layer's position are added to it below.
                Vector3 pos = GameGrid.IsoCellToMapCoors(obj.CellPosition);
                IObjectViewInfo info = obj.ViewInfo;

                Vector2 pp = info.GetPopupTarget().GetPopupPoint(null);
                pos.x += pp.x;
                // For example, with a popup point of (2, 4) and info.Z of 10, x rises by 2, y by
                // 4*0.5 - 10*0.01 = 1.9, and z on the next line by 4*0.8660254 ≈ 3.464.
                pos.y += pp.y*0.5f + -info.Z * 0.01f;
                pos.z += pp.y*0.8660254f;

                // The world layer's position is added so that the markers follow wherever that
                // layer has been moved.
                Transform worldLayerTransform = AppContext.LayerManager.GetLayerTransform("world");
                pos.x += worldLayerTransform.position.x;
                pos.y += worldLayerTransform.position.y;
                pos.z += worldLayerTransform.position.z;
                
                // CreatePrimitive creates the cube at scene root, so localPosition below is also
                // its world position. The cubes are never removed here, so each press adds another
                // set.
                GameObject point = GameObject.CreatePrimitive(PrimitiveType.Cube);
                // The marker is named after the view info Id, so markers can be matched to their
                // objects in the hierarchy.
                point.name = info.Id;
                point.transform.localPosition = pos;
                point.transform.localScale = Vector3.one * 0.1f;
            }
        }

        private void pause()
        {
            // Pauses when AppProxy reports the app as active and resumes otherwise, so each press
            // moves the app to the opposite state.
            if (AppProxy.IsActive)
            {
                AppData.App.OnApplicationPause(true);
            }
            else
            {
                AppData.App.OnApplicationPause(false);
            }
        }

        private void kill()
        {
            // Builds a confirmation window. The deletion itself runs only when the player accepts
            // it.
            UIRootData ui2Data = UIDataUtils.AlarmWindowData();
            // The "_kill" suffix on the asset name gives this alarm its own UniKey, separate from
            // other alarm windows built from the same data.
            ui2Data.UniKey = ui2Data.AssetLink.Asset + "_kill";
            ui2Data.Data   = new AlarmWindowData()
            {
                Description = new TextData()
                {
                    Value = "Текущий игрок будет безвозвратно удален из игры!!!"
                },
                Header = new TextData()
                {
                    Value = "Внимание"
                },
                OnAcceptClick = service.kill,
            };
            // The window opens first and the debug window closes right after. service.kill was
            // bound as the accept callback when the data was built.
            ui.Open(ui2Data);

            ToggleConsole();
        }

        private void ReloadApp()
        {
            AppData.App.Reload();
        }

        private void togglePending()
        {
            // Calls SetEnable with the key "debug" and the opposite of the current Enabled value.
            UIPending.SetEnable("debug", !UIPending.Enabled);
        }

        private void ToggleMap()
        {
            // Hiding WorldLayer also makes its children report inactive in the hierarchy. This
            // changes what the Bg-section toggles do until the layer is shown again.
            AppContext.WorldLayer.SetActive(!AppContext.WorldLayer.activeInHierarchy);
        }

        private void ToggleDebugUI()
        {
            GameObject debugController = AppContext.DebugCanvas.gameObject;
            // Hides or shows the debug canvas by flipping its GameObject.
            debugController.SetActive(!debugController.activeInHierarchy);

            // Hiding the canvas schedules it to reappear. When the canvas is shown, no coroutine
            // is started, so the cycle ends.
            if (!debugController.activeInHierarchy)
            {
                // The coroutine runs on CoroutineContainer instead of the debug canvas, because
                // Unity stops coroutines on a deactivated GameObject, and this one must outlive
                // the hidden canvas.
                AppContext.CoroutineContainer.StartCoroutine(DelayedToggleDebugUI());
            }
        }

        private IEnumerator DelayedToggleDebugUI()
        {
            // WaitForSeconds uses scaled time. After pressing Time x2 once, the canvas comes back
            // after about 5 real seconds, and at a time scale of 0 it does not come back.
            yield return new WaitForSeconds(10f);
            // This second call finds the canvas inactive and reactivates it. Since it is then
            // active, no further delay is scheduled.
            ToggleDebugUI();
        }

        private void ToggleUI()
        {
            GameObject uiController = AppContext.UICanvas.gameObject;
            // Flips the main UI canvas GameObject. Unlike the debug canvas, it has no automatic
            // return.
            uiController.SetActive(!uiController.activeInHierarchy);
        }

        private void timeReset()
        {
            // Resets the speed set by the two scaling buttons, however many times they were
            // pressed.
            Time.timeScale = 1f;
        }

        private void timemul2()
        {
            // Repeated presses compound: from 1 the scale goes to 2, then 4, then 8.
            Time.timeScale *= 2f;
        }

        private void timediv2()
        {
            // From 1 the scale goes to 0.5, then 0.25. Pressing once each of x2 and x1/2 returns
            // to the starting value.
            Time.timeScale /= 2f;
        }

        private void vslack()
        {
            // Sends logs through LogCommands with an empty string and a null second argument.
            LogCommands.SendToSlack(string.Empty, null);
        }

        /// <summary>
        /// Despite its name it only closes "DebugWindow". It is public, and the tutorial actions
        /// and kill call it to get the window out of the way.
        /// </summary>
        public void ToggleConsole()
        {
            ui.Close("DebugWindow");
        }

        private void runTutorial()
        {
            ToggleConsole();

            // Runs tutorials with the Settings flags as they are and without destroying running
            // scripts, unlike the three mode entries.
            ScriptCmds.RunTutorials();
        }

        private void stopScripts()
        {
            ToggleConsole();

            // Closes the window and then destroys every script held by ProccessCycle, without
            // starting anything new.
            ProccessCycle.DestroyAllScripts();
        }

        private void tutorNormal()
        {
            ToggleConsole();

            // The three mode methods share one order: close, clear ScriptProxy's restarted state,
            // set flags, destroy scripts, run. Flags are set before RunTutorials so the new run
            // sees them.
            ScriptProxy.ClearRestarted();

            // Normal mode turns off both auto start and auto stop.
            Settings.UseTutorialAutoStart = false;
            Settings.UseTutorialAutoStop = false;
            // Destroying first keeps old scripts from running alongside the tutorials started on
            // the next line.
            ProccessCycle.DestroyAllScripts();
            ScriptCmds.RunTutorials();
        }

        private void tutorWithAutoStop()
        {
            ToggleConsole();

            ScriptProxy.ClearRestarted();

            // AutoStop mode turns auto stop on and leaves auto start off.
            Settings.UseTutorialAutoStart = false;
            Settings.UseTutorialAutoStop = true;
            ProccessCycle.DestroyAllScripts();
            ScriptCmds.RunTutorials();
        }

        private void tutorWithAutoRestart()
        {
            ToggleConsole();

            ScriptProxy.ClearRestarted();

            // AutoRestart mode turns both flags on. Compare Normal (false, false) and AutoStop
            // (false, true).
            Settings.UseTutorialAutoStart = true;
            Settings.UseTutorialAutoStop = true;
            ProccessCycle.DestroyAllScripts();
            ScriptCmds.RunTutorials();
        }

        private void openQuestListWindow()
        {
            // Opens the quest list window without closing the debug window first.
            QuestCmds.ShowQuestListWindow();
        }

        private void GoogleSignOut()
        {
            GoogleSignOutBase(true);
        }

        private void GoogleRevokeAccess()
        {
            GoogleRevokeAccessBase(true);
        }


        private void GoogleAuth()
        {
            GoogleAuthBase(true);
        }

        private void GoogleAuthSilent()
        {
            GoogleAuthSilentBase(true);
        }

        private void GoogleAuthPlus()
        {
            GoogleAuthBase(false);
        }

        private void GoogleSignOutBase(bool isDefault)
        {
            // Gets CmdSignOutGoogle from the injector and executes it. The isDefault argument is
            // not passed on.
            injector.GetInstance<CmdSignOutGoogle>().Execute();
        }

        private void GoogleRevokeAccessBase(bool isDefault)
        {
            // Gets CmdRevokeAccessGoogle from the injector and executes it in the same way as
            // sign-out.
            injector.GetInstance<CmdRevokeAccessGoogle>().Execute();
        }

        /// <summary>
        /// Both GoogleAuth and GoogleAuthPlus end here, and both run a NoSilent sign-in. Init
        /// returns the command, which lets Execute be chained.
        /// </summary>
        private void GoogleAuthBase(bool isDefault)
        {
            injector.GetInstance<CmdSignInGoogle>()
                .Init(GoogleAuthTypes.NoSilent, null, null)
                .Execute();
        }

        private void GoogleAuthSilentBase(bool isDefault)
        {
            // Same chain as GoogleAuthBase, but the sign-in type is OnlySilent, used by the
            // GoogleAuthSilent entry.
            injector.GetInstance<CmdSignInGoogle>()
                .Init(GoogleAuthTypes.OnlySilent, null, null)
                .Execute();
        }

        private void simulateServerError()
        {
            // Passes the fixed value -999 to NetBridge_GameObjectUtils.Flip to produce the
            // server-error case.
            NetBridge_GameObjectUtils.Flip(-999);
        }
        
        private void simulateUnhandledError()
        {
            // Throws deliberately to exercise unhandled-exception handling. Nothing in this class
            // catches it.
            throw new Exception("А ну иди сюда...");
        }

        private void CompleteQuest()
        {
            // Passes the literal 2 straight to QuestCmds.CompleteQuest, with no lookup among
            // current quests and no task updates.
            QuestCmds.CompleteQuest(2);
        }
        
        
        /// <summary>
        /// Clicks at random screen positions every frame for 180 real seconds, with
        /// Settings.IsDebugUid off for the duration.
        /// </summary>
        private class RandomClickTest
        {
            [Inject]
            public IGlobalTimer GlobalTimer;

            [Inject]
            public IUIRootManager UiRootManager;
            
            /// <summary>
            /// Recorded from realtimeSinceStartup, which ignores Time.timeScale. The 180-second
            /// span is not affected by the Time buttons.
            /// </summary>
            private float _startTime;

            public void Run()
            {
                // Closes the debug window first so that its panel does not sit over the area being
                // clicked.
                UiRootManager.Close("DebugWindow");                
                _startTime = Time.realtimeSinceStartup;
                
                // Turned off for the length of the run and turned back on in OnFrame only when the
                // time limit passes.
                Settings.IsDebugUid = false;
                // From here OnFrame runs once per global timer frame until it removes itself.
                GlobalTimer.onFrame.add(OnFrame);
            }

            private void OnFrame()
            {
                // x is the negation of Mat.RandomInt(5, 1909), so it is never positive for these
                // bounds. y comes from Mat.RandomInt(66, 1902).
                int x = -Mat.RandomInt(5, 1909);
                int y = Mat.RandomInt(66, 1902);

                // Moves the operating-system cursor, then sends a left press and release together
                // in one event, producing one click per frame.
                MouseOperations.SetCursorPosition(x, y);
                MouseOperations.MouseEvent(MouseOperations.MouseEventFlags.LeftDown | MouseOperations.MouseEventFlags.LeftUp);

                // The click for the current frame has already happened when the limit is checked,
                // so the last click falls just after 180 seconds.
                if (Time.realtimeSinceStartup - _startTime > 180f)
                {
                    GlobalTimer.onFrame.remove(OnFrame);

                    // Restored only on this path. If the runner never reaches the limit,
                    // IsDebugUid stays false.
                    Settings.IsDebugUid = true;
                }
            }
        }
        
        /// <summary>
        /// Clicks one of 11 fixed screen points, picked at random every fourth frame, for 30 real
        /// seconds.
        /// </summary>
        private class OrdersLockTest
        {
            [Inject]
            public IGlobalTimer GlobalTimer;

            [Inject]
            public IUIRootManager UiRootManager;
            
            /// <summary>
            /// Filled once in Run. A new runner is built for each press, so the list does not grow
            /// across presses.
            /// </summary>
            private List<MouseOperations.MousePoint> _positions = new List<MouseOperations.MousePoint>();
            private float _startTime;
            /// <summary>
            /// Counts every frame, including the skipped ones, and decides which frames click.
            /// </summary>
            private int _frame;

            public void Run()
            {
                UiRootManager.Close("DebugWindow");
                
                // The three x values are columns and the three y values are rows of a grid.
                int[] x = new int[] {-1721, -1410, -1115,};
                int[] y = new int[] {299, 533, 756,};
                
                // The outer loop walks rows and the inner loop walks columns, so i = 1 and j = 2
                // gives the point (-1115, 533).
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        _positions.Add(new MouseOperations.MousePoint(x[j], y[i]));
                    }
                }

                // Two extra points outside the grid, giving 11 positions in total.
                _positions.Add(new MouseOperations.MousePoint(-1000, 972));
                _positions.Add(new MouseOperations.MousePoint(-497, 861));

                // Taken after the positions are built and just before subscribing, so the 30
                // seconds start with the first frame.
                _startTime = Time.realtimeSinceStartup;

                GlobalTimer.onFrame.add(OnFrame);
            }

            private void OnFrame()
            {
                _frame++;

                // _frame is incremented before the test, so clicks happen on frames 4, 8, 12 and
                // so on, and the first three frames do nothing.
                if (_frame % 4 != 0)
                {
                    return;
                }

                // For example, with 11 positions the call is Mat.RandomInt(0, 10), and the same
                // point may be picked several times in a row.
                var index = Mat.RandomInt(0, _positions.Count - 1);
                var position = _positions[index];

                MouseOperations.SetCursorPosition(position);
                MouseOperations.MouseEvent(MouseOperations.MouseEventFlags.LeftDown | MouseOperations.MouseEventFlags.LeftUp);

                // Checked only on clicking frames, so removal can come up to three frames after
                // the 30 seconds pass.
                if (Time.realtimeSinceStartup - _startTime > 30f)
                {
                    GlobalTimer.onFrame.remove(OnFrame);
                }
            }
        }
        
        /// <summary>
        /// Logs the operating-system cursor position for about 10 real seconds, but only on frames
        /// where it moved.
        /// </summary>
        private class ScreenCursorPositionTracker
        {
            [Inject]
            public IGlobalTimer GlobalTimer;
            
            [Inject]
            public IUIRootManager UiRootManager;

            /// <summary>
            /// Holds the position from the previous frame for the change test, and starts at the
            /// field's default value.
            /// </summary>
            private MouseOperations.MousePoint _p;
            private float _startTime;

            public void Run()
            {
                // Closes the debug window so the cursor can move over the game while positions are
                // logged.
                UiRootManager.Close("DebugWindow");
                _startTime = Time.realtimeSinceStartup;
                
                GlobalTimer.onFrame.add(OnFrame);
            }

            private void OnFrame()
            {
                // Removing the handler does not end the current call, so this last frame still
                // reads the cursor and may log it.
                if (Time.realtimeSinceStartup - _startTime > 10f)
                {
                    GlobalTimer.onFrame.remove(OnFrame);
                }
                
                MouseOperations.MousePoint pos = MouseOperations.GetCursorPosition();
                // Compares X and Y separately. A move on either axis logs the new position once,
                // and a cursor standing still logs nothing.
                if (pos.X != _p.X || pos.Y != _p.Y)
                {
                    UnityEngine.Debug.Log($"cursorPosition={pos}");
                }

                // Updated on every frame, logged or not, so the next frame compares against the
                // latest position.
                _p = pos;
            }
        }
    }
}
