/*
 * Command set up through Init with a good id, deploy positions and a callback taking a UInt32
 * array.
 */
using Glib.utils.commands;
using Brirerix.model.deploy;
using System;
using System.Collections.Generic;

namespace Brirerix.modules.shop.com
{
    public interface ICmdShopRequestBuyStruct : ICommand
    {
        ICommand Init(int goodId, List<DeployPosition> deployPositions, Action<UInt32[]> onComplete);
    }
}
