/*
 * Preloads the assets of the box-opening window from the UIBoxOpenWindowData in the root data. It
 * collects the animation asset when one is set, then each award's icon, plus a card background
 * from the Cards atlas for awards of type 5. All of these load with one loader. An empty list
 * completes at once; otherwise the loader's result decides this command's.
 */
using System.Collections.Generic;
using Brirerix.gui.controls.box;
using Brirerix.Glib.utils.commands;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using Brirerix.model.provider;
using Brirerix.model.items;
using Brirerix.confs.addrInfo;
using Brirerix.items;

namespace Brirerix.controller.utils
{
    class CmdBoxOpenWindowPrepare : AsyncCom
    {
        [Mivotix.Di.Inject] public AcademyProxy       AcademyProxy;
        [Mivotix.Di.Inject] public IItemInfoProvider   ItemInfoProvider;
        private ProcessBuilder _builder;
        private UIBoxOpenWindowData _data;
        private IAsyncCom _loader;

        public CmdBoxOpenWindowPrepare()
        {
        }

        public CmdBoxOpenWindowPrepare Init(ProcessBuilder buidler, UIRootData rootData)
        {
            _builder = buidler;
            _data = rootData != null ? rootData.Data as UIBoxOpenWindowData : null;
            return this;
        }

        private void AddIcons(List<AssetLink> list)
        {
            // Tracks background names already queued so each is added once; for example, three
            // type-5 awards sharing one background add three icons and one background.
            Dictionary<string, bool> cache = new Dictionary<string, bool>();
            foreach (ItemPoint point in _data.Awards)
            {
                // Every award adds its icon even when icons repeat, since only backgrounds are
                // deduplicated here.
                ItemInfo itemInfo = ItemInfoProvider.getInfo(point, true);
                list.Add(itemInfo.GetIcon());
                string cardBackground = GetCardBackground(point);
                if (!string.IsNullOrEmpty(cardBackground) && !cache.ContainsKey(cardBackground))
                {
                    cache[cardBackground] = true;
                    list.Add(Atlases.FromAtlas(Atlases.Cards, cardBackground));
                }
            }
        }

        private string GetCardBackground(ItemPoint item)
        {
            // Only type 5 items ask AcademyProxy; all others return null and add no background.
            if (item.type == 5)
            {
                return AcademyProxy.GetCardBackground(item);
            }
            return null;
        }

        private void AddAnimData(List<AssetLink> list)
        {
            // Skipped when AssetData reports IsNull, so a box without animation data loads only
            // icons.
            if (!_data.AssetData.IsNull())
            {
                list.Add(_data.AssetData);
            }
        }

        protected override void execute()
        {
            if(_data == null)
            {
                fail("data==null");
            }else{
                List<AssetLink> list = new List<AssetLink>();
                // Animation data goes first, then icons and backgrounds in award order.
                AddAnimData(list);
                AddIcons(list);
                if (list.Count > 0)
                {
                    _loader = _builder.GetAssetsLoader(list);
                    _loader.OnComplete.addOnce(OnLoadComplete);
                    _loader.Execute();
                }
                else
                {
                    complete();
                }
            }
        }

        private void OnLoadComplete(IAsyncCom obj)
        {
            if (_loader.IsDone())
            {
                complete();
            }
            else
            {
                fail(_loader.FailMessage);
            }

        }

        protected override void reset()
        {
            if (_loader != null)
            {
                _builder.ResetProcess(_loader);
                _loader = null;
            }
            _data = null;
        }


    }
}
