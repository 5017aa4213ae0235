/*
 * Sends the user-info statistic at most once: at app init completion, at app destruction, or on
 * Stop, whichever comes first. Start subscribes one-shot handlers to both signals. The handlers
 * and Stop all check _statisticWasSent, which sendToStatistic sets, so later triggers send
 * nothing. Init must run before Start.
 */
using Brirerix.app;
using Brirerix.statistic.core;
using Brirerix.statistic.implementation;

namespace Brirerix.statistic.service
{
    public class ServiceSendUserInfoLogToStat
    {
        bool _isStarted;
        bool _statisticWasSent;
        AppSignals _appSignals;
        IStatCmds _statCmds;
        StatDataFactory _dataFactory;

        public ServiceSendUserInfoLogToStat()
        {

        }

        public void Init(AppSignals appSignals, IStatCmds statCmds, StatDataFactory dataFactory)
        {
            _dataFactory = dataFactory;
            _statCmds = statCmds;
            _appSignals = appSignals;
        }

        public void Start()
        {
            // This guard prevents a second subscription. Stop clears it, so the service can be
            // started again.
            if(_isStarted) return;
            _isStarted = true;

            _appSignals.OnDestroy.addOnce(onDestroyed);
            _appSignals.INIT_APP_COMPLETE.addOnce(onAppInitComplete);
        }

        void onDestroyed() 
        {
            if (!_statisticWasSent)
            {
                sendToStatistic();
            }
        }

        void onAppInitComplete() 
        {
            if (!_statisticWasSent)
            {
                sendToStatistic();
            }
        }

        public void Stop()
        {
            if (_isStarted is false)
                return;

            _isStarted = false;

            _appSignals.OnDestroy.remove(onDestroyed);
            _appSignals.INIT_APP_COMPLETE.remove(onAppInitComplete);

            // If Stop comes before either signal fires, the user info is still sent here rather
            // than lost.
            if(_statisticWasSent is false) sendToStatistic();
        }

        void sendToStatistic()
        {
            _statisticWasSent = true;
            _statCmds.SendUserInfo(_dataFactory.CreateUserInfo());
        }
    }
}
