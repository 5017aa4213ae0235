/*
 * Meta-bot server calls: init, activation, and fetching a bot's handler state by botId.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.modules.metaBots.data;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
    public interface INetBridge_MetaBots : INetBridge
    {
        Promise<MetaBotStateInfo>                  Init        ();
        Promise<bool>                              Activate    ();
        Promise<MetaBotHandlerStateInfo>           Get         (int             botId);
        /// <summary>
        /// Sends the items along with the bot id, click index and click count, and yields only a
        /// bool.
        /// </summary>
        Promise<bool>                              Handle      (List<ItemPoint> items,
                                                                int             botId,
                                                                int             clickIndex,
                                                                int             clickCount);
    }
}
