/*
 * Reports the app's activity state to the server. Activate waits once for app initialization to
 * finish, and only then are pause changes and the start of app destruction hooked, so nothing is
 * sent before that. Each report is a ChangeActivityInfo snapshot built at send time from timing,
 * network, FPS and shop-click counters.
 */
using Brirerix.app;
using Brirerix.assets;
using Brirerix.gui.controls;
using Brirerix.gui.core;
using Brirerix.metrics.net;
using Brirerix.metrics.fps;
using Brirerix.model.proxy;
using Brirerix.model.provider;
using Brirerix.net.bridge;
using Brirerix.net.sock;
using Brirerix.statistic;
using Brirerix.statistic.implementation;
using Brirerix.Glib.utils.commands;
using Mivotix.Di;
using UnityEngine;
using UnityEngine.SceneManagement;
using StateMachine = Brirerix.controller.behaviors.stateMachine.StateMachine;
using Brirerix.net;
using Brirerix.utils.appTime;
using Brirerix.net.sock.requests.data_request;
using Brirerix.metrics;

namespace Brirerix.controller
{
    public class UserActivityHandler {

        [Inject] public INetBridge_Utils Srv;
        [Inject] public AppTimeService AppTime;

        [Inject] public NetSpeedMeter NetSpeedMeter;
        [Inject] public FpsMeter FpsMeter;
        [Inject] public AppProxy      AppProxy;
        [Inject] public StatProxy     StatProxy;
        [Inject] public AppSignals    AppSignals;



        public void Activate()
        {
            AppSignals.INIT_APP_COMPLETE.addOnce(onInited);
        }

        private void onInited()
        {
            AppSignals.PauseChanged.add(onActivityChanged);
            AppData.Application.AppDestroyStart.addOnce(onDestroyStart);
        }

        private void onDestroyStart()
        {
            // Destruction always reports inactive, whatever AppProxy.IsActive says at that moment.
            Srv.ChangeActivity(CreateInfo(false));
        }

        private void onActivityChanged()
        {
            // This fires on every pause change, so a pause and a resume each send one report
            // carrying the current IsActive value.
            Srv.ChangeActivity(CreateInfo(AppProxy.IsActive));
        }

        /// <summary>
        /// Every value is read fresh, so two calls in a row can report different ping or FPS.
        /// </summary>
        private ChangeActivityInfo CreateInfo(bool isActive)
        {
            return new ChangeActivityInfo() {
                    IsActive           = isActive, 
                    InitDuration       = (int)AppTime.GetInitDuration(),
                    ReloadIndex        = Settings.ReloadAttempt, 
                    RealShopClicksCount = StatProxy.RealShopClickCount,
                    Ping               = NetSpeedMeter.Ping,
                    FPS                = FpsMeter.Fps,
                    InitializationComplete = AppProxy.InitAppComplete,
            };

        }
    }
}
