/*
 * Loads, adds and removes notices. Each goes as a request through the inherited _request, and its
 * COMPLETE promise is returned.
 */
using Brirerix.modules.notice;
using Brirerix.net.sock.requests.data_request.notice;
using org.osflash.signals;
using System.Collections.Generic;

namespace Brirerix.net.bridge
{
    public class NetBridge_Notice : NetBridge_Base, INetBridge_Notice
    {
        public Promise<List<NoticeData>> Init()
        {
            var request = _request<SR_3400_NoticeInit>(new SR_3400_NoticeInit());
            return request.COMPLETE;
        }

        public Promise<bool> Add(NoticeData notice)
        {
            // Adding sends the whole NoticeData, while Remove needs only the notice uid.
            var request = _request<SR_3401_NoticeAdd>(new SR_3401_NoticeAdd(notice));
            return request.COMPLETE;
        }

        public Promise<bool> Remove(int noticeUid)
        {
            var request = _request<SR_3402_NoticeRemove>(new SR_3402_NoticeRemove(noticeUid));
            return request.COMPLETE;
        }
    }
}
