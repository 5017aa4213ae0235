/*
 * Loads the one asset an anons window shows before it opens. Execute resolves the link from the
 * anons model's AssetKey through AssetLinkProxy and runs a single loader, passing its result
 * through. Reset returns the loader to the builder and drops the data.
 */
using Brirerix.Glib.utils.commands;
using Brirerix.gui.controls.anons;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy.anons;

namespace Brirerix.controller.utils
{
    class CmdAnonsWindowPrepare : AsyncCom
    {
        private Brirerix.controller.utils.ProcessBuilder _builder;
        private UIWindowAnonsData _data;
        private IAsyncCom _loader;

        public CmdAnonsWindowPrepare()
        {
        }

        public CmdAnonsWindowPrepare Init(Brirerix.controller.utils.ProcessBuilder buidler, UIRootData rootData)
        {
            _builder = buidler;
            _data = rootData != null ? rootData.Data as UIWindowAnonsData : null;
            return this;
        }

        protected override void execute()
        {
            // Fails when the root data is missing, is not a UIWindowAnonsData, or carries no
            // model.
            if (_data == null || _data.AnonsModel == null)
            {
                fail("data==null || data.AnonsModel==null");
            }
            else
            {
                _loader = _builder.GetAssetLoader(AssetLinkProxy.GetLink(_data.AnonsModel.AssetKey));
                _loader.OnComplete.addOnce(OnLoadComplete);
                _loader.Execute();
            }
        }

        private void OnLoadComplete(IAsyncCom obj)
        {
            // Completes only when the loader is done; otherwise the loader's FailMessage becomes
            // this command's failure message.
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
                // Nulled so that a second reset does not return the same loader again.
                _loader = null;
            }
            _data = null;
        }


    }
}
