/*
 * Runs the shop notice proxy's Init and completes in the same call, without waiting on any signal.
 */
using Glib.commands;
using Brirerix.model.proxy;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.initApp
{
    public class ComInitShopNoticeProxy : ProgressCommand
    {
        [Inject]
        public ShopNoticeProxy ShopNoticeProxy;

        public ComInitShopNoticeProxy()
        {
        }

        public override void execute()
        {
            base.execute();
            ShopNoticeProxy.Init();
            _execute_complete();
        }
    }
}
