/*
 * Asynchronous scenario step that points the player at a UI element with a pickout and waits for a
 * nested process to finish. It first makes the source element interactive through the builder. It
 * then builds pickout data in one of three forms, chosen by constructor: a click on one element, a
 * drag from the element to a scene object, or a drag from one element to another. After the
 * pickout is shown, the given process runs through the builder before the step completes. destroy
 * hides the pickout and removes the interactive state for the source key.
 */
using System.Collections;
using Brirerix.controller.pickout;
using Brirerix.gui;
using Brirerix.gui.core;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.proccess.ui;
using Brirerix.script.v2;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.script.scenario.common
{
    public class ProccessUIPickout : AsyncProccess
    {
        [Inject] public ProccessBuilder b;
        [Inject] public PickoutCmds PickoutCmds;
        [Inject] public UIInteractiveSystem UIInteractive;
        [Inject] public KeyObjectProvider KeyObjectProvider;
        [Inject] public IInjector Injector;
        private string _uiKey;
        private AsyncProccess _process;
        private BrirerixObjectMediator _targetObj;
        private string _targetUi;
        private string _pickoutAsset;

        /// <summary>
        /// Click form, with the default asset PickoutClick.
        /// </summary>
        public ProccessUIPickout(string uiKey, AsyncProccess process, string pickoutAsset = "PickoutClick")
        {
            _uiKey = uiKey;
            _process = process;
            _pickoutAsset = pickoutAsset;
        }

        /// <summary>
        /// Drag-to-object form, with the default asset PickoutDND.
        /// </summary>
        public ProccessUIPickout(string fromUiKey, BrirerixObjectMediator toObj, AsyncProccess process,
            string pickoutAsset = "PickoutDND")
        {
            _uiKey = fromUiKey;
            _targetObj = toObj;
            _process = process;
            _pickoutAsset = pickoutAsset;
        }

        /// <summary>
        /// Drag-to-UI form, with the default asset PickoutDND.
        /// </summary>
        public ProccessUIPickout(string fromUiKey, string toUiKey, AsyncProccess process,
            string pickoutAsset = "PickoutDND")
        {
            _uiKey = fromUiKey;
            _targetUi = toUiKey;
            _process = process;
            _pickoutAsset = pickoutAsset;
        }

        public override IEnumerator Execute()
        {
            yield return b.Build(new UIChangeInteractiveByLink(true, _uiKey));
                  // The source element is looked up only after the interactive step has finished.
                  var gameObject = UIUtils.GetGameObject(KeyObjectProvider.GetObject(_uiKey));
            var pickoutData = new PickoutData();
            // Each constructor sets at most one of _targetObj and _targetUi, so only one branch
            // can apply.
            if (_targetObj != null)
            {
                pickoutData.StartTarget = UiBoundsTarget.Build(gameObject, Injector);
                pickoutData.Target = BrirerixObjectBoundsTarget.Build(_targetObj, Injector);
            }
            else if (_targetUi != null)
            {
                // The target element is looked up only after the step built for its key finishes.
                yield return b.Build(new PUIRegistered(_targetUi));
                var targetUiMediator = UIUtils.GetGameObject(KeyObjectProvider.GetObject(_targetUi));
                pickoutData.StartTarget = UiBoundsTarget.Build(gameObject, Injector);
                pickoutData.Target = UiBoundsTarget.Build(targetUiMediator, Injector);
            }
            else
            {
                // The click form has no start target, so the pickout marks only the element
                // itself.
                pickoutData.Target = UiBoundsTarget.Build(gameObject, Injector);
            }
            pickoutData.AssetName = _pickoutAsset;
            PickoutCmds.ShowPickout(pickoutData);
            // Execute stays suspended here until the nested process completes, so the pickout
            // stays visible while it runs.
            yield return b.Build(_process);
            Complete("complete");
        }
    
        protected override void destroy()
        {
            // The null-conditional calls let destroy run even when injection left these fields
            // unset.
            PickoutCmds?.HidePickout();
            UIInteractive?.RemoveInteractive(_uiKey);
            base.destroy();
        }
    }
}
