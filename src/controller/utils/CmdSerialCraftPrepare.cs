/*
 * Loads the Gnom asset of a serial craft before its window opens. Init takes the
 * SerialCraftObjectModel from the root data. Execute runs one loader from the builder for
 * CraftInfo.Gnom, and that loader's result decides whether this command completes or fails. Reset
 * returns the loader to the builder and drops the model.
 */
using Brirerix.gui.controls;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy.craft;


using Brirerix.Glib.utils.commands;

using Hash = System.Collections.Hashtable;
using Mivotix.Di;
using Brirerix.assets;
using Object = UnityEngine.Object;
using GameObject = UnityEngine.GameObject;
using AssetBundle = UnityEngine.AssetBundle;

namespace Brirerix.controller.utils
{
    class CmdSerialCraftPrepare : AsyncCom
    {
        private ProcessBuilder _builder;
        private SerialCraftObjectModel _craft;
        private IAsyncCom _loader;

        public CmdSerialCraftPrepare()
        {
        }

        public CmdSerialCraftPrepare Init(ProcessBuilder buidler, UIRootData rootData)
        {
            _builder = buidler;
            // Null root data, or Data of another type, leaves _craft null, and execute then fails
            // with "craft==null".
            _craft = rootData != null ? rootData.Data as SerialCraftObjectModel : null;
            return this;
        }

        protected override void execute()
        {
            if (_craft == null)
            {
                fail("craft==null");
            }
            else
            {
                AssetLink gnom = _craft.CraftInfo.Gnom;
                _loader = _builder.GetAssetLoader(gnom) ;
                _loader.OnComplete.addOnce(OnLoadComplete);
                _loader.Execute();
            }
        }

        private void OnLoadComplete(IAsyncCom obj)
        {
            // Any loader state other than done fails this command with the loader's message.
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
            _craft = null;
        }


    }
}
