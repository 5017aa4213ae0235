/*
 * Posting calls: Init and GetClb take a PostingStateFactory, Activate yields a bool, and Handle
 * sends a PostingHistoryModel.
 */
using Brirerix.modules.posting.data;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
    public interface INetBridge_Posting : INetBridge
    {
        Promise<PostingModuleStateInfo> Init(PostingStateFactory postingInfoFct);
        Promise<bool>                   Activate();
        Promise<PostingStateInfo>       GetClb(string postingUid, PostingStateFactory postingInfoFct);
        Promise Handle(PostingHistoryModel postingModel);
    }
}
