/*
 * Builds a root UI once its asset dependencies are loaded. Execute starts a loader for each
 * dependency. Loaders that finish during Execute go back to the builder at once, and the rest stay
 * in _lists until their callbacks arrive. When _lists becomes empty the UI init process runs, and
 * its outcome decides this command's.
 */
using Brirerix.assets;
using Brirerix.gui.controls;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.Glib.utils.commands;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.controller.utils
{
    public class CmdRootUIInit : AsyncCom
    {
        private ProcessBuilder _builder;
        private IUiRootMediator _ui;
        private UIRootData _rootData;
        private IAsyncCom _initCom;
        private List<IAsyncCom> _lists = new List<IAsyncCom>();

        public CmdRootUIInit()
        {
        }

        public CmdRootUIInit Init(ProcessBuilder builder, IUiRootMediator ui, UIRootData rootData)
        {
            _builder = builder;
            _ui = ui;
            _rootData = rootData;
            return this;
        }

        protected override void execute()
        {
            if (_rootData.AssetDependencies!= null && _rootData.AssetDependencies.Length > 0)
            {
                foreach (AssetLink link in _rootData.AssetDependencies)
                {
                   IAsyncCom loader =  _builder.GetAssetLoader(link);
                   loader.Execute();
                   // A loader that is no longer in process after Execute has already finished, so
                   // it is not waited on; for example, three dependencies with one finishing
                   // synchronously leave two in _lists.
                   if (loader.InProcess())
                   {
                       loader.OnComplete.addOnce(OnLoadedComplete);
                       _lists.Add(loader);
                   }
                   else
                   {
                       _builder.ResetProcess(loader);
                   }
                }
            }
            // This also covers roots with no dependencies, which go straight to UI init.
            if (_lists.Count == 0)
            {
                initUI();
            }
        }

        private void OnLoadedComplete(IAsyncCom process)
        {
            // The outcome of a dependency is not checked; each completion, done or failed, just
            // shrinks the pending list.
            _lists.Remove(process);
            _builder.ResetProcess(process);
            if (_lists.Count == 0)
            {
                initUI();
            }
        }

        private void initUI()
        {
            // Uses the root's AssetLink and Parent from the root data given to Init.
            _initCom = _builder.GetUIInitProcess(_ui, _rootData.AssetLink, _rootData.Parent);
            _initCom.OnComplete.addOnce(OnCompleted);
            _initCom.Execute();
        }

        private void OnCompleted(IAsyncCom obj)
        {
            if (_initCom.IsDone())
            {
                complete();
            }
            else
            {
                fail(_initCom.FailMessage);
            }
           
        }

        

        protected override void reset()
        {
            foreach (IAsyncCom com in _lists)
            {
                _builder.ResetProcess(com);
            }
            _lists.Clear();
            if (_initCom != null)
            {
                _initCom.Reset();
                _builder.ResetProcess( _initCom);
                _initCom = null;
            }
        }
    }
}
