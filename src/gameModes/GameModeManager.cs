/*
 * Owns the four game modes, keyed by their Id, and switches between them, with Main as the
 * default. Init registers each mode after injecting its dependencies and giving it a reference
 * back to this manager, then activates Main. Set deactivates the old mode before activating the
 * new one and announces the change through GameModeSignals.
 */
namespace Brirerix.gameModes
{
    using System;
    using System.Collections.Generic;
    using Mivotix.Di;
    using global::Glib.utils;

    public class GameModeManager : IGameModeManager
    {
        public IGameMode Current { get; private set; }

        /// <summary>
        /// Reports None while no mode is active, including during a switch.
        /// </summary>
        public GameModeId CurrentId { get { return Current?.Id ?? GameModeId.None; } }

        public bool IsDefault { get { return CurrentId == GameModeId.Main; } }

        [Inject] public IInjector Injector;

        [Inject] public GameModeSignals GameModeSignals;

        private readonly Dictionary<GameModeId, IGameMode> _modes = new Dictionary<GameModeId, IGameMode>();

        public void Init()
        {
            _addMode(new GameModeMain());
            _addMode(new GameModeMove());
            _addMode(new GameModeObjectInteraction());
            _addMode(new GameModeUiInteraction());

            ToDefault();
        }

        private void _addMode(IGameMode mode)
        {
            // Injection comes first so the mode's Init can use injected fields; modes are stored
            // by Id, so a later mode with the same Id replaces an earlier one.
            Injector.InjectInto(mode);
            mode.Manager = this;
            mode.Init();
            _modes[mode.Id] = mode;
        }

        public void ToDefault()
        {
            Set(GameModeId.Main);
        }

        public void Set(GameModeId newModeId, object data = null)
        {
            // Asking for the current mode again, or before any mode is registered, does nothing.
            if (CurrentId != newModeId && _modes.Count > 0)
            {
                var newMode = _modes.Get(newModeId);
                // An id with no registered mode throws ArgumentException.
                if (newMode == null)
                    throw new ArgumentException("mode not found. id:" + newModeId);

                var oldMode = Current;
                // Current is nulled before OnDeactivate so that a Set made during deactivation
                // activates its own mode; the check below then abandons this switch, and no signal
                // is sent for newModeId.
                Current = null;
                oldMode?.OnDeactivate();
                if (Current != null)//deactivation caused another gameMode change
                    return;
                Current = newMode;
                Current.OnActivate(data);
                GameModeSignals.GameModeChange.dispatch(newModeId);
            }
        }
    }
}
