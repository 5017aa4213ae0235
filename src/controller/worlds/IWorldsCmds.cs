/*
 * Declares commands that enable and disable a world chosen by string key.
 */
using Glib.utils.commands;

namespace Brirerix.controller.worlds
{
    public interface IWorldsCmds
    {
        void EnableWorld(string key);
        void DisableWorld(string key);
    }
}
