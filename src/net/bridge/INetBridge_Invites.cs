/*
 * Invite server calls: init state, plus handling and a can-handle check by inviteId. HandledClb is
 * a Signal that carries an int.
 */
using Brirerix.modules.invites.data;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
    public interface INetBridge_Invites : INetBridge
    {
        Promise<InviteStateInfo> Init        ();
        Promise<bool>            Handle      (int inviteId);
        Promise<bool>            CanHandle   (int inviteId);

        Signal<int> HandledClb { get; }
    }
}
