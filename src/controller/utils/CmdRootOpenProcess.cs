/*
 * Runs a root UI's open sequence in order: an optional prepare command, then the root init process
 * if the UI is not yet initialized, then the Open trigger and animation. It completes, or fails
 * with the first failing step's message. Modal roots hold a loading lock from LockCmds while they
 * wait, hidden just before the animation starts or on reset. Each callback checks InProcess, so
 * completions arriving after a reset or finish do nothing.
 */
using System;
using System.Collections;
using Brirerix.controller.app;
using Brirerix.gui.controls;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.Glib.utils.commands;
using UnityEngine;
using Brirerix.statistic;
using Brirerix.statistic.implementation;
using Object = UnityEngine.Object;
using Mivotix.Di;

namespace Brirerix.controller.utils
{
    class CmdRootOpenProcess : AsyncCom
    {
        [Inject] public AppContext AppContext;
        [Inject] public ILockCmds  LockCmds;
        
        private ProcessBuilder _builder;
        private IAsyncCom _initCom;
        private IAsyncCom _animCom;
        private IUiRootMediator _ui;
        private UIRootData _rootData;

        private string _triggerName="Open";
        private string _animName="Open";
        private IAsyncCom _prepare;

        private bool _needWaiting;
        private int  _lockId = -1;
        private Coroutine  _coroutine ;


        public CmdRootOpenProcess()
        {

        }

        public CmdRootOpenProcess Init(ProcessBuilder builder, IUiRootMediator ui, UIRootData rootData, IAsyncCom prepare = null)
        {
           _builder = builder;
           _rootData = rootData;
           _ui = ui;
           _prepare = prepare;
           return this;
        }

        protected override void execute()
        {
            if (_rootData.IsModal)
            {
                // The returned lock id is kept so that _startAnim or reset can hide exactly this
                // lock; -1 means no lock is held.
                _lockId = LockCmds.ShowLoading(0.5f);
            }

            // A wait frame is needed only for a not-yet-initialized UI with at least one
            // atlas-based dependency, and this is checked before any init runs. For example,
            // dependencies [plain image, atlas sprite] set the flag, while [plain image] does not.
            if (!_ui.IsInited && _rootData.AssetDependencies!= null && _rootData.AssetDependencies.Length > 0)
            {
                foreach (AssetLink link in _rootData.AssetDependencies)
                {
                    if (!string.IsNullOrEmpty(link.AtlasName))
                    {
                        _needWaiting = true; break;
                    }
                }
            }

            if (_prepare != null)
            {
                // From here on this command owns the prepare command: reset resets it and returns
                // it to the builder.
                _prepare.OnComplete.addOnce(OnPrepareCompleted);
                _prepare.Execute();
            }
            else
            {
                StartInit();
            }
        }

        private void OnPrepareCompleted(IAsyncCom obj)
        {
            if (!InProcess()) return;
            if (_prepare.IsDone())
            {
                StartInit();
            }
            else
            {
                // A failed prepare stops the sequence before init or animation run.
                fail(_prepare.FailMessage);
            }
        }

        private void StartInit()
        {
            if (!InProcess()) return;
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
            if (!InProcess()) return;
            if (_initCom.IsDone())
            {
                _playAnim();
            }
            else
            {
                fail(_initCom.FailMessage);
            }
        }

        private void _playAnim()
        {
            if (!InProcess()) return;
            // The UI is hidden, and the animation start is pushed to the end of the current frame
            // by a coroutine on the app's coroutine container.
            if (_needWaiting)
            {
                _ui.ChangeActive(false);
                _coroutine = AppContext.CoroutineContainer.StartCoroutine(_waitAnim());
            }
            else
            {
                _startAnim();
            }
        }

        IEnumerator _waitAnim()
        {
            // Waits until the current frame has finished rendering before the UI is activated and
            // the animation starts.
            yield return new WaitForEndOfFrame();
            _startAnim();
        }

        private void _startAnim()
        {
            // Called for modal and non-modal roots alike; for non-modal ones _lockId is still -1.
            LockCmds.HideLoading(_lockId);
            _lockId = -1;
            // Activation and Enable come before the animation, so it plays on an active, enabled
            // UI.
            _ui.ChangeActive(true);
            _ui.Enable();
            _animCom = _builder.GetPlayAnimProcess(_ui, _triggerName, _animName);
            _animCom.OnComplete.addOnce(OnAnimComplete);
            _animCom.Execute();
        }

        private void OnAnimComplete(IAsyncCom obj)
        {
            if (!InProcess()) return;
            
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
            if (_lockId != -1)
            {
                // The null-conditional call tolerates a reset while LockCmds is not injected.
                LockCmds?.HideLoading(_lockId);
                _lockId = -1;
            }
            if (_coroutine != null)
            {
                // Stopping the coroutine keeps a pending _waitAnim from starting the animation
                // after a reset.
                AppContext.CoroutineContainer.StopCoroutine(_coroutine);
                _coroutine = null;
            }
            // Cleared so that the next run decides again from its own root data.
            _needWaiting = false;
            if (_initCom != null)
            {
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
            if (_prepare != null)
            {
                _prepare.Reset();
                _builder.ResetProcess(_prepare);
                _prepare = null;
            }
        }
    }
}
