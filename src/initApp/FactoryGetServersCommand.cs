/*
 * Chooses how server info is fetched. The branch keys develop, beta and release give
 * ComGetServers, and any other key gives ComGetServersLocal. Both commands get the same
 * GetServersInfo progress phase.
 */
using Glib.commands;

namespace Brirerix.initApp
{
    public class FactoryGetServersCommand
    {
        public FactoryGetServersCommand()
        {
        }

        public ProgressCommand CreateCommand()
        {
            if (Settings.branch_key == "develop"
                || Settings.branch_key == "beta"
                || Settings.branch_key == "release")
            {
                return new ComGetServers
                {
                    ProgressPhase = ProgressPhaseKey.FactoryMethod("GetServersInfo")
                };
            }
            else
            {
                return new ComGetServersLocal
                {
                    ProgressPhase = ProgressPhaseKey.FactoryMethod("GetServersInfo")
                };
            }
        }
    }
}
