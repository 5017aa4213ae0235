/*
 * Groups the game-world services, signals, commands, zoom settings and game mode signals into one
 * Context object, declared inside the static InputModeStateManager class.
 */
using Brirerix.gameModes;

namespace Brirerix.inputs.modes
{
    public static class InputModeStateManager
    {
        public class Context
        {
            public IGameWorldInteractive GameWorld;
            public GameWorldSignals GameWorldSignals;
            public GameWorldCmds GameWorldCmds;
            public Brirerix.utils.ZoomSettings ZoomSettings;
            public GameModeSignals GameModeSignals;
        }
    }
}
