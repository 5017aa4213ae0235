/*
 * Declares a single parameterless Init command.
 */
using Glib.utils.commands;

namespace Brirerix.marketing.core
{
    public interface IMarketingCmds
    {
        void Init();
    }
}
