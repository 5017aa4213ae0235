/*
 * Connects objects on the map to the flag controllers, and hides or shows all flags around game
 * mode and UI changes. Activate draws two keys, one for game mode and one for windows. After a
 * three-second delay it registers every current object that already has a mediator, then
 * subscribes to the mediator, removal, UI and game mode signals. Each object is routed by module
 * id, or else by model type, to a controller created and initialised on first use, so controllers
 * exist only for kinds of object that appear. The game mode and the windows pass their hide and
 * show requests to FlagsProxy under separate keys.
 */
using System.Collections;
using Brirerix.confs;
using Brirerix.gameModes;
using Brirerix.gui;
using Brirerix.gui.core;
using Brirerix.model.proxy;
using Brirerix.model.provider;
using Brirerix.objects;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.flags
{
    public class FlagsService
    {
        [Inject]
        public BrirerixObjectSignals BrirerixObjectSignals;

        [Inject]
        public BrirerixObjectProvider BrirerixObjectProvider;

        [Inject]
        public IInjector Injector;

        [Inject]
        public GuiSignals GuiSignals;

        [Inject]
        public FlagsCmds FlagsCmds;

        [Inject]
        public UIRootMngProxy UIProxy;

        [Inject]
        public GameModeSignals GameModeSignals;

        [Inject]
        public AppContext AppContext;
        
        private FlagsSerialCrafting _serialCrafting;
        private FlagsStorage _storage;
        private FlagsBox _box;
        private FlagsFarm _farm;
        private FlagsOrder _order;
        private FlagsAcademy _academy;
        private FlagsEsmeralda _esmeralda;

        /// <summary>
        /// Key under which game mode changes hide and show flags.
        /// </summary>
        private int _gameModeId;
        /// <summary>
        /// Key under which windows and popups hide and show flags.
        /// </summary>
        private int _uiId;
        
        public void Activate()
        {
            _gameModeId = Brirerix.utils.UniqueId.NewId;
            _uiId = Brirerix.utils.UniqueId.NewId;
            // Runs on the app's coroutine container with a 3-second delay.
            AppContext.CoroutineContainer.StartCoroutine(activate(3f));
        }

        private IEnumerator activate(float delay)
        {
            yield return new WaitForSeconds(delay);
            // Objects without a mediator yet are skipped here and left to the AddMediator
            // subscription below.
            var objects = BrirerixObjectProvider.Currents;
            if (objects != null && objects.Count > 0)
            {
                foreach (var om in objects)
                {
                    if (BrirerixObjectProvider.GetMediator(om.Uid) != null)
                    {
                        addMediator(om);
                    }
                }
            }
            
            // Subscriptions start only after the initial pass, so signals raised during the delay
            // are not handled.
            BrirerixObjectSignals.AddMediator.add(addMediator);
            BrirerixObjectSignals.OnRemoved.add(removeObject);
            GuiSignals.UIRootOpenStart.add(uiOpened);
            GuiSignals.UIRootRealClose.add(uiClosed);
            GameModeSignals.GameModeChange.add(gameModeChanged);
        }

        private void gameModeChanged(GameModeId gameMode)
        {
            // Only Main mode shows flags; every other mode hides them under the game mode key.
            if (gameMode == GameModeId.Main)
            {
                FlagsCmds.Show(_gameModeId);
            }
            else
            {
                FlagsCmds.Hide(_gameModeId);
            }
        }

        private void uiClosed(UIRootData obj)
        {
            if (obj != null)
            {
                // Flags are shown again only when the closed root is a window or popup and no
                // window or popup remains open; for example, closing a popup over an open window
                // keeps flags hidden.
                if (obj.HasTag("window") || obj.HasTag("popup"))
                {
                    if (UIProxy.GetOpenedDataByTag("window") == null
                        && UIProxy.GetOpenedDataByTag("popup") == null)
                    {
                        FlagsCmds.Show(_uiId);
                    }
                }
            }
        }

        private void uiOpened(UIRootData obj)
        {
            // Roots tagged DontCloseFlags never hide flags, even when they are windows or popups.
            if (obj != null && !obj.HasTag("DontCloseFlags"))
            {
                if (obj.HasTag("window") || obj.HasTag("popup"))
                {
                    FlagsCmds.Hide(_uiId);
                }
            }
        }

        private void removeObject(BrirerixObjectModel obj)
        {
            var controller = getController(obj);
            // Objects of unhandled kinds get no controller and are skipped.
            controller?.RemoveObject(obj);
        }

        private void addMediator(BrirerixObjectModel obj)
        {
            var controller = getController(obj);
            controller?.AddObject(obj, BrirerixObjectProvider.GetMediator(obj.Uid));
        }

        private FlagsController getController(BrirerixObjectModel obj)
        {
            // Module id checks run before the type checks, and the first match wins.
            if (obj.Info.ModuleId == ModuleId.SERIAL_CRAFT)
            {
                if (_serialCrafting == null)
                {
                    _serialCrafting = Injector.GetInstance<FlagsSerialCrafting>();
                    // Init runs once at creation, before the first AddObject, as FlagsController
                    // requires.
                    _serialCrafting.Init();
                }

                return _serialCrafting;
            }

            if (obj.Info.ModuleId == ModuleId.STORAGE)
            {
                if (_storage == null)
                {
                    _storage = Injector.GetInstance<FlagsStorage>();
                    _storage.Init();
                }
                
                return _storage;
            }
            
            if (obj.Info.ModuleId == ModuleId.ACADEMY_MAIN)
            {
                if (_academy == null)
                {
                    _academy = Injector.GetInstance<FlagsAcademy>();
                    _academy.Init();
                }
                
                return _academy;
            }

            if (obj.Info.ModuleId == ModuleId.BALANCER)
            {
                if (_esmeralda == null)
                {
                    _esmeralda = Injector.GetInstance<FlagsEsmeralda>();
                    _esmeralda.Init();
                }

                return _esmeralda;
            }

            if (obj.Info.ModuleId == ModuleId.DESK_ORDER)
            {
                if (_order == null)
                {
                    _order = Injector.GetInstance<FlagsOrder>();
                    _order.Init();
                }
                
                return _order;
            }

            if (obj is model.box.BoxObjectModel)
            {
                if (_box == null)
                {
                    _box = Injector.GetInstance<FlagsBox>();
                    _box.Init();
                }
                
                return _box;
            }

            if (obj is model.proxy.farms.FarmObjectModel)
            {
                if (_farm == null)
                {
                    _farm = Injector.GetInstance<FlagsFarm>();
                    _farm.Init();
                }

                return _farm;
            }

            return null;
        }
    }
}
