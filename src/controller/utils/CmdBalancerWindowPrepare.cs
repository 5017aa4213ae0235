/*
 * Preloads the icon of every box in the balancer window before it opens. Init keeps only the
 * builder and ignores the root data. Execute reads box slots from BoxProxy, looks up each box's
 * info and loads all icons with one loader, whose result decides this command's.
 */
using System.Collections.Generic;

using Brirerix.gui.controls;
using Brirerix.gui.core;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.model.box;
using Brirerix.gui.utils;

using Brirerix.Glib.utils.commands;

using Hash = System.Collections.Hashtable;
using Mivotix.Di;
using Object = UnityEngine.Object;
using GameObject = UnityEngine.GameObject;
using AssetBundle = UnityEngine.AssetBundle;
using Brirerix.assets;

namespace Brirerix.controller.utils
{
    class CmdBalancerWindowPrepare:AsyncCom
    {
        [Inject] public BoxProxy BoxProxy;
        [Inject] public IItemInfoProvider ItemInfoProvider;

        private Brirerix.controller.utils.ProcessBuilder _builder;
        private IAsyncCom _loader;

        public CmdBalancerWindowPrepare()
        {
        }

        public CmdBalancerWindowPrepare Init(Brirerix.controller.utils.ProcessBuilder buidler, UIRootData rootData)
        {
            _builder = buidler;

            return this;
        }

        protected override void execute()
        {
            
                var list = new List<AssetLink>();
                foreach (BoxSlotModel slots in BoxProxy.BoxSlotModels)
                {
                    // Null slots and slots with BoxId -1 add nothing; for example, the slots [box
                    // 7, -1, null] give a single icon.
                    if (slots == null || slots.BoxId == -1)
                    {
                        continue;
                    }
                    BoxItemInfo boxInfo = ItemInfoProvider.getBoxInfo(slots.BoxId);
                    list.Add(boxInfo.GetIcon());
                }
                // If every slot is skipped the list is empty, and the command completes without
                // loading.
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

        private void OnLoadComplete(IAsyncCom obj)
        {
            // A loader that is not done fails this command with its message.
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
            // Only the loader needs releasing, since no other per-run state is kept.
            if (_loader != null)
            {
                _builder.ResetProcess(_loader);
                _loader = null;
            }

        }


    }
}
