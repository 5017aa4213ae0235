/*
 * Notice calls: Init yields the list of notices, Add sends a NoticeData, and Remove takes a notice
 * uid; both Add and Remove yield a bool.
 */
using Brirerix.modules.notice;
using System.Collections.Generic;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
    public interface INetBridge_Notice : INetBridge
    {
        Promise<List<NoticeData>> Init            ();
        Promise<bool>             Add             (NoticeData notice);
        Promise<bool>             Remove          (int noticeUid);
    }
}
