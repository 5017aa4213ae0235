/*
 * Holds three statistic-sending services and passes each the injected signals, commands and
 * helpers it needs. StartServices initialises and starts them in turn; StopServices stops them.
 */
using System;
using Brirerix.app;
using Brirerix.comps;
using Brirerix.logSystem.data;
using Brirerix.net;
using Brirerix.statistic.service;
using Mivotix.Di;

namespace Brirerix.logSystem
{
    public class StatServicesConfigurator
    {
        /// <summary>
        /// These fields are filled by the Mivotix.Di injector, so StartServices must run after
        /// injection or the services are initialised with nulls.
        /// </summary>
        [Inject] public AppSignals AppSignals;
        [Inject] public statistic.core.IStatCmds StatCmds;
        [Inject] public statistic.implementation.StatDataFactory StatDataFactory;
        [Inject] public LogSignals LogSignals;
        [Inject] public LogProxy LogProxy;
        [Inject] public IServerTime TimeProvider;
        [Inject] public SignalMng SignalMng;

        /// <summary>
        /// The services are created once with the configurator, so a second StartServices call
        /// reuses the same instances rather than making new ones.
        /// </summary>
        ServiceSendUserInfoLogToStat _serviceSendUserInfo = new();
        ServiceSendLogToStat _serviceSendLogs = new();
        ServiceSendStatistic _serviceSendAppInit = new();

        public void StartServices()
        {
            _serviceSendUserInfo.Init(AppSignals, StatCmds, StatDataFactory);
            _serviceSendUserInfo.Start();

            _serviceSendLogs.Init(LogSignals, LogProxy, StatCmds, TimeProvider);
            _serviceSendLogs.Start();
            
            _serviceSendAppInit.Init(AppSignals, StatCmds, SignalMng);
            _serviceSendAppInit.Start();
        }

        public void StopServices()
        {
            _serviceSendLogs.Stop();
            _serviceSendUserInfo.Stop();
            _serviceSendAppInit.Stop();
        }
    }
}
