/*
 * Forwards app signals to the statistics commands. The start and the completion of app init each
 * report Settings.ReloadAttempt, and every level-up reports the new level. Init must supply the
 * signals and commands before Start subscribes.
 */
using Brirerix.app;
using Brirerix.comps;
using Brirerix.statistic.core;

namespace Brirerix.statistic.service
{
    public class ServiceSendStatistic
    {
        private AppSignals _signals;
        private IStatCmds _cmds;
        private SignalMng _signalMng;

        public void Init(AppSignals signals, IStatCmds cmds, SignalMng signalMng)
        {
            _signalMng = signalMng;
            _cmds = cmds;
            _signals = signals;
        }

        public void Start()
        {
            // The init handlers are one-shot, so each init event is reported once per Start.
            _signals.INIT_APP_COMPLETE.addOnce(onInitAppComplete);
            _signals.StartInitApp.addOnce(onInitAppStart);
            // Level-up stays subscribed until Stop.
            _signalMng.LEVEL_UP.add(onLevelUp);
        }

        public void Stop()
        {
            // Stop removes all three handlers, and removing a one-shot handler that has already
            // fired leaves nothing behind.
            _signalMng.LEVEL_UP.remove(onLevelUp);
            _signals.INIT_APP_COMPLETE.remove(onInitAppComplete);
            _signals.StartInitApp.remove(onInitAppStart);
        }

        private void onLevelUp(int level)
        {
            _cmds.LevelAchieved(level);
        }


        private void onInitAppStart()
        {
            _cmds.SendAppInitStart(Settings.ReloadAttempt);
        }

        private void onInitAppComplete()
        {
            _cmds.SendAppInitComplete(Settings.ReloadAttempt);
        }
    }
}
