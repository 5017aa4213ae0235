/*
 * Gives the shop a single entry point. Each method gets a command from Injector, initializes it
 * with its arguments and executes it at once. Opening, buying, sorting, scrolling and setting the
 * window state all go through here.
 */
using System.Collections.Generic;
using Brirerix;
using Brirerix.gameModes;
using Brirerix.gui.controls.shop;
using Brirerix.gui.core;
using Brirerix.items;
using Brirerix.model;
using Brirerix.model.proxy;
using Brirerix.model.proxy.shop;
using Brirerix.net.bridge;
using UnityEngine;
using Mivotix.Di;
 

namespace Brirerix.modules.shop.com
{
    public class ShopCommands 
    {
		[Inject]
		public IInjector Injector;
        [Inject]
        public ShopProxy shopProxy;
        [Inject]
        public IUIRootManager UIRootManager;

        public void Open ()
        {
            Injector.GetInstance<CmdShopOpen>().execute();
        }

        public void StartBuy(int goodId)
        {
            // The shop window is closed before the buy starts.
            UIRootManager.Close("ShopWindow");
            BuyGood(goodId);
        }

        public void BuyGood(int goodId)
        {
            GoodInfo good = shopProxy.GetGood(goodId, true);
            // Structure goods go to the placement flow in CmdShopBuyGoodStruct, and all other
            // goods go to CmdShopBuyGoodItems.
            if (good.IsStruct() == true)
            {
                Injector.GetInstance<CmdShopBuyGoodStruct>().Init(goodId).execute();
            }
            else
            {
                Injector.GetInstance<CmdShopBuyGoodItems>().Init(goodId).execute();
            }
        }

        public List<UIShopGoodViewModel> SortGoods(List<UIShopGoodViewModel> goods)
        {
            var cmd = Injector.GetInstance<CmdShopSortGoods>().Init(goods);
            cmd.execute();
            // The returned list is the same one passed in, now sorted in place.
            return cmd.Goods;
        }

        public void ScrollToGood(int goodId)
        {
            Injector.GetInstance<CmdShopScrollToGood>().Init(goodId).execute();
        }

        public void ScrollToGood(GoodInfo good)
        {
            Injector.GetInstance<CmdShopScrollToGood>().Init(good).execute();
        }

        public void ScrollToGood(ItemPoint goodTarget)
        {
            Injector.GetInstance<CmdShopScrollToGood>().Init(goodTarget).execute();
        }

        public void SetWindowState(GoodInfo good)
        {
			Injector.GetInstance<CmdShopSetWindowState>().Init(good).execute();
        }
    }
}
