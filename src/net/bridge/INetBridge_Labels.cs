/*
 * Label server calls, with Signals that push handled, removed, declined, set and helped label
 * changes. The calls cover init, activation, control activation per label type, other players'
 * labels returned as a raw ByteArray, helping and accepting help, closing with a thanks flag,
 * subscriptions by gid, and setting a label from a balancer slot or a party slot.
 */
using System.Collections.Generic;
using Brirerix.modules.labels.data;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
    public interface INetBridge_Labels : INetBridge
    {
        Signal<int, int, int>            HandledClb      { get; }
        Signal<int, int>                 RemoveClb       { get; }
        Signal<int, int>                 DeclineClb      { get; }
        Signal<int,  LabelStateInfo_Base> LabelSetClb    { get; }
        Signal<int, int>                 HelpedClb       { get; }

        Promise<LabelsStateInfo>    Init();
        Promise<bool>               Activate();
        Promise<bool>               ControlActivate         (int labelType);
        Promise<ByteArray>          GetPlayerLabels         (List<int> gids);

        Promise<int>                Help                    (int gid, int labelId);

        Promise                     HelpAccept              (int labelId);

        Promise                     LabelClose              (int labelId, bool thanks);

        Promise                     UserAddSubscription     (int gid);
        Promise                     UserRemoveSubscription  (int gid);

        Promise<int>                LabelSet_Balancer       (int balancerId, int slotIndex);
        Promise<int>                LabelSet_Party          (int slotIndex);
    }
}
