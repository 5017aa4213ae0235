/*
 * Declares one command that takes a balancer gid and a slot index.
 */
using Glib.utils.commands;

namespace Brirerix.controller.labels
{
    public interface ILabelsCmds
    {
        void HelpBalancer(int balancerGid, int slotIndex);
    }
}
