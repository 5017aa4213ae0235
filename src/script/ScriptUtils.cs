/*
 * Restores the interactive state for one object id after a scripted sequence: flags, lock,
 * interaction filters, move mode and pickout.
 */
namespace Brirerix.script {
    using Mivotix.Di;
    using Brirerix.inputs;
    using Brirerix.gameModes.cmds;
    using Brirerix.controller.app;
    using Brirerix.controller.pickout;
    using Brirerix.controller.flags;

    public class ScriptUtils {
        [Inject]
        public IGameWorldInteractive GameWorldInteractive;

        [Inject]
        public GameModeCmds GameModeCmds;

        [Inject]
        public ILockCmds LockCmds;

        [Inject]
        public PickoutCmds PickoutCmds;

        [Inject]
        public FlagsCmds FlagsCmds;

        public ScriptUtils() {
        }

        /// <summary>
        /// Shows the flags for the id, unlocks it, clears the always-interactive filters and
        /// re-enables move mode for it. It then hides the pickout.
        /// </summary>
        public void Clear(int id) {
            FlagsCmds.Show(id);
            LockCmds.Unlock(id, true);
            GameWorldInteractive.ClearAlwaysInteractiveObjectsFilters();
            GameModeCmds.SetMoveModeEnabled(true, id);
            PickoutCmds.HidePickout();
        }
    }
}
