/*
 * Filters recorded startup phase durations and sends the remaining ones as an app-init statistic.
 * Init must be called first to supply the stat commands, the data factory and the duration map.
 * execute then copies every entry longer than MinTime into a new dictionary, turns it into
 * app-init info through the factory and passes the result to SendAppInit.
 */
using System.Collections.Generic;
using Glib.commands;
using Glib.utils.commands;
using Brirerix.statistic.core;
using Brirerix.statistic.core.data;
using Brirerix.statistic.implementation;

namespace Brirerix.logSystem.commands
{
    public class CmdSendAppInitLog : ICommand
    {
        private Dictionary<string, float> _proccess;

        private IStatCmds _statCmds;
        private StatDataFactory _statDataFactory;
        private const float MinTime = 0.1f;

        public void Init(IStatCmds statCmds, StatDataFactory statDataFactory,
            Dictionary<string, float> proccess)
        {
            _statDataFactory = statDataFactory;
            _statCmds = statCmds;
            _proccess = proccess;
        }

        public void execute()
        {
            // Filtering into a new dictionary leaves the caller's map unchanged.
            var data = new Dictionary<string, float>();
            foreach (var pair in _proccess)
            {
                // The test is strict, so 0.05 and 0.1 are both dropped and 0.3 is kept.
                if (pair.Value > MinTime)
                {
                    data[pair.Key] = pair.Value;
                }
            }
            _statCmds.SendAppInit(_statDataFactory.CrateAppInitInfo(data));
        }
    }
}
