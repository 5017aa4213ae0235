/*
 * Base class for a two-stage tutorial preparation. Activate starts the trigger from InitTrigger.
 * When the trigger completes, it is reset and dropped, OnStartedSgn dispatches Key, and the
 * command from InitCommand runs. The command's completion dispatches Key on OnComplete. Destroy
 * tears down whichever stage is live, then clears both promises and sets them to null.
 */
using System.Collections.Generic;
using Brirerix.Glib.utils.commands;
using Brirerix.Glib.utils.triggers;
using Brirerix.confs.addrInfo;
using Brirerix.controller.utils;
using Brirerix.gui.utils;
using Brirerix.model.provider;
using org.osflash.signals;
using Mivotix.Di;

namespace Brirerix.script
{
    public abstract class TutorialPrepareAbstract
    {
        [Inject] public ProcessBuilder ProcessBuilder;
        [Inject] public BrirerixObjectProvider BrirerixObjectProvider;

        public string Key;
        
        private ITrigger _trigger;
        private IAsyncCom _command;

        protected abstract ITrigger InitTrigger();
        
        protected abstract IAsyncCom InitCommand();

        #region signals
        public Promise<string> OnStartedSgn = new Promise<string>();
        public Promise<string> OnComplete = new Promise<string>();
        
        #endregion
        
        protected TutorialPrepareAbstract()
        {

        }

        /// <summary>
        /// Stays false until the trigger fires and InitCommand has produced a command. After that
        /// it follows the command's InProcess().
        /// </summary>
        public bool IsStarted()
        {
            return _command != null && _command.InProcess();
        }

        /// <summary>
        /// Returns a new list on each call, so a subclass can append its own assets to it.
        /// </summary>
        protected List<AssetLink> BaseResource()
        {
            return new List<AssetLink>
            {
                AssetLink.GameObjectFactoryMethod("ui_bubble", "BubbleWindow"),
                AssetLink.GameObjectFactoryMethod("ui", "PickoutClick"),
                AssetLink.GameObjectFactoryMethod("ui", "PickoutDND"),
            };
        }

        /// <summary>
        /// A null or empty result from the provider leaves the list unchanged.
        /// </summary>
        protected void AddObjectsAsset(List<AssetLink> assets, int objId)
        {
            var a = BrirerixObjectProvider.GetObjectAssets(objId);
            if (a != null && a.Count > 0)
            {
                assets.AddRange(a);
            }
        }
        
        public void Activate()
        {
            _trigger = InitTrigger();
            // The listener is subscribed before Start(), so a completion raised during Start()
            // still reaches OnStarted.
            _trigger.OnComplete.addOnce(OnStarted);
            _trigger.Start();
        }

        void OnStarted(ITrigger obj)
        {
            _trigger.Reset();
            _trigger = null;
            Start();
        }

        void Start()
        {
            OnStartedSgn.dispatch(Key);
            _command = InitCommand();
            // Subscribing before Execute() means a command that completes during Execute() still
            // reaches OnCompleted.
            _command.OnComplete.addOnce(OnCompleted);
            _command.Execute();
        }

        void OnCompleted(IAsyncCom obj)
        {
            OnComplete.dispatch(Key);
        }
        
        public void Destroy()
        {
            if (_trigger != null)
            {
                _trigger.Reset();
                _trigger = null;
            }

            if (_command != null)
            {
                ProcessBuilder.ResetProcess(_command);
                _command = null;
            }

            // Each part is null-checked and then set to null, so a second Destroy call skips it.
            if (OnComplete != null)
            {
                OnComplete.removeAll();
                OnComplete = null;
            }

            if (OnStartedSgn != null)
            {
                OnStartedSgn.removeAll();
                OnStartedSgn = null;
            }
        }
    }
}
