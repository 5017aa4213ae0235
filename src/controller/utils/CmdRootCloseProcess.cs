/*
 * Runs a root UI's close sequence. If the UI was never initialized, it first runs the root init
 * process from the builder. It then plays the Close trigger and animation, deactivates the UI and
 * finishes with the animation's result. Callbacks check InProcess, so completions arriving after a
 * reset or finish are ignored.
 */
using Brirerix.gui.controls;
using Brirerix.gui.core;
using Brirerix.Glib.utils.commands;

namespace Brirerix.controller.utils
{
    class CmdRootCloseProcess : AsyncCom
    {
        private ProcessBuilder _builder;
        private IAsyncCom _initCom;
        private UIRootData _rootData;
        private IAsyncCom _animCom;
        private IUiRootMediator _ui;

        private string _triggerName="Close";
        private string _animName="Close";


        public CmdRootCloseProcess()
        {
        }

        public CmdRootCloseProcess Init(ProcessBuilder builder, IUiRootMediator ui, UIRootData rootData )
        {
           _builder = builder;
           _rootData = rootData;
           _ui = ui;

           return this;
        }

        protected override void execute()
        {
            // An uninitialized UI goes through init first, so the Close animation always runs on
            // an initialized UI.
            if (_ui.IsInited)
            {
                _playAnim();
            }
            else
            {
                _initCom = _builder.GetRootInitProcess(_ui, _rootData);
                _initCom.OnComplete.addOnce(OnCompleted);
                _initCom.Execute();
            }
        }

        private void OnCompleted(IAsyncCom obj)
        {
            if (!InProcess())return;
            if (_initCom.IsDone())
            {
                _playAnim();
            }
            else
            {
                // A failed init skips the animation and fails the close with the init's message.
                fail(_initCom.FailMessage);
            }
           
        }

        private void _playAnim()
        {
            if (!InProcess()) return;
            _animCom = _builder.GetPlayAnimProcess(_ui, _triggerName, _animName);
            _animCom.OnComplete.addOnce(OnAnimComplete);
            _animCom.Execute();
        }


        private void OnAnimComplete(IAsyncCom obj)
        {
            if (!InProcess()) return;
            // The UI is deactivated whether the animation succeeded or failed.
            _ui.ChangeActive(false);
            
            if (_animCom.IsDone())
            {
                complete();
            }
            else
            {
                fail(_animCom.FailMessage);
            }
        }


        protected override void reset()
        {
            if (_initCom != null)
            {
                // Each child is reset before it is handed back to the builder, then nulled so that
                // a second reset skips it.
                _initCom.Reset();
                _builder.ResetProcess(_initCom);
                _initCom = null;
            }
            if (_animCom != null)
            {
                _animCom.Reset();
                _builder.ResetProcess(_animCom);
                _animCom = null;
            }
        }
    }
}
