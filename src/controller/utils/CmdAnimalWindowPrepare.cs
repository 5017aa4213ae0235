/*
 * Loads the assets a farm animal window needs before it opens. Init takes the farm model from the
 * root data. Execute gathers the asset of every slot view and runs one loader from ProcessBuilder,
 * then completes or fails with that loader. Reset hands the loader back to the builder and clears
 * the farm.
 */
using System.Collections.Generic;

using Brirerix.gui.controls;
using Brirerix.gui.core;
using Brirerix.model.proxy.farms;
using Brirerix.Glib.utils.commands;

using Hash = System.Collections.Hashtable;
using Mivotix.Di;
using Brirerix.gui.utils;
using Object = UnityEngine.Object;
using GameObject = UnityEngine.GameObject;
using AssetBundle = UnityEngine.AssetBundle;
using Brirerix.assets;

namespace Brirerix.controller.utils
{
    public class CmdAnimalWindowPrepare : AsyncCom
    {
        private Brirerix.controller.utils.ProcessBuilder _builder;
        private FarmObjectModel _farm;
        private IAsyncCom _loader;

        public CmdAnimalWindowPrepare()
        {
        }

        public CmdAnimalWindowPrepare Init(Brirerix.controller.utils.ProcessBuilder buidler, UIRootData rootData)
        {
            _builder = buidler;
            // Null root data, or Data of another type, leaves _farm null, which execute turns into
            // a failure.
            _farm = rootData != null ? rootData.Data as FarmObjectModel : null;
            return this;
        }

        protected override void execute()
        {
            if (_farm == null)
            {
                fail("farm==null");
            }
            else
            {
                var list = new List<AssetLink>();
                foreach (FarmSlotViewInfo info in _farm.FarmInfo.SlotsView.Values)
                {
                    list.Add(info.Asset);
                }
                // With no slot views there is nothing to load, and the command completes at once.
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
            // Any state other than done, including failure, fails this command with the loader's
            // message.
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
            _farm = null;
        }


    }
}
