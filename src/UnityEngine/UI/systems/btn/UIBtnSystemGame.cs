/*
 * Buttons arrive through InitBtn and leave through DestroyBtn; the _buttons list lets Init
 * register and attach hints for those added earlier and lets DestroySystem unregister them all.
 * Registering with KeyObjectProvider needs both Init and a non-empty Link, while unregistering
 * relies on the button's IsRegisteredInLinkProvider flag. Enter, down and click pass through
 * canPress, which also asks UIInteractiveSystem about the button's object key; each allowed event
 * runs the button's Execute method before its signal.
 */
using System.Collections.Generic;
using Brirerix.controller.sound;
using Brirerix.gui;
using Brirerix.gui.behaviours;
using Brirerix.gui.comp;
using Brirerix.gui.controls.hints;
using Brirerix.gui.core;
using Mivotix.Di;
using UnityEngine.EventSystems;

namespace UnityEngine.UI.systems.btn
{
    /// <summary>
    /// Serves every GameButton: registers its key with the link provider, lets presses through
    /// only while the button and its key are interactive, plays the click sound and keeps the
    /// button's hint behavior. Buttons that register before Init are queued until then.
    /// </summary>
    public class UIBtnSystemGame : IUIBtnSystem
    {
        [Inject]
        public IInjector Injector;
        [Inject]
        public KeyObjectProvider KeyObjectProvider;
        [Inject]
        public UIInteractiveSystem UIInteractiveSystem;
        [Inject]
        public ISoundCmds SoundCmds;

        /// <summary>
        /// False until Init and again after DestroySystem; while false no key registers, no press
        /// passes and no hint behavior is made.
        /// </summary>
        private bool _isInited;
        private readonly List<GameButton> _buttons = new List<GameButton>();

        public void Init()
        {
            _isInited = true;
            foreach (var btn in _buttons)
            {
                register(btn);
                if (btn.HintData != null)
                {
                    UpdateHintData(btn, btn.HintData);
                }
            }
        }

        public void DestroySystem()
        {
            foreach (var btn in _buttons)
            {
                unregister(btn);
            }
            _buttons.Clear();
            _isInited = false;
        }

        public void InitBtn(GameButton gameButton)
        {
            // A repeated InitBtn for a listed button is ignored, so it is neither listed nor
            // registered twice.
            if (_buttons.Contains(gameButton))
            {
                return;
            }
            _buttons.Add(gameButton);
            // Before Init this only queues the button, since register checks _isInited.
            register(gameButton);
        }

        public void DestroyBtn(GameButton gameButton)
        {
            _buttons.Remove(gameButton);
            unregister(gameButton);
            // Null data removes the hint behavior whether or not the system was inited.
            UpdateHintData(gameButton, null);
        }

        public void ChangeObjectKey(GameButton gameButton, string newKey)
        {
            // The old key is unregistered before Link changes; with an empty newKey register then
            // skips, leaving the button out of the provider.
            unregister(gameButton);
            gameButton.Link = newKey;
            register(gameButton);
        }

        private void register(GameButton btn)
        {
            if (_isInited && !string.IsNullOrEmpty(btn.Link))
            {
                KeyObjectProvider.Register(btn);
            }
        }

        private void unregister(GameButton btn)
        {
            if (btn.IsRegisteredInLinkProvider)
            {
                KeyObjectProvider.Unregister(btn);
            }
        }

        private bool canPress(GameButton btn)
        {
            // Example: an interactable button whose key UIInteractiveSystem reports as not
            // interactive gets no enter, down or click, while exit and up still reach it.
            return _isInited && btn.interactable && UIInteractiveSystem.IsInteractive(btn.GetObjectKey());
        }

        public void PointerEnter(GameButton gameButton, PointerEventData eventData)
        {
            if (!canPress(gameButton)) return;
            gameButton.EnterExecute(eventData);
            gameButton.Signals.DispatchEnter(eventData);
        }

        /// <summary>
        /// Exit and up always pass, so a press or highlight never stays on.
        /// </summary>
        public void PointerExit(GameButton gameButton, PointerEventData eventData)
        {
            gameButton.ExitExecute(eventData);
            gameButton.Signals.DispatchExit(eventData);
        }

        public void PointerUp(GameButton gameButton, PointerEventData eventData)
        {
            gameButton.UpExecute(eventData);
            gameButton.Signals.DispatchUp(eventData);
        }

        public void PointerDown(GameButton gameButton, PointerEventData eventData)
        {
            if (!canPress(gameButton)) return;
            gameButton.DownExecute(eventData);
            gameButton.Signals.DispatchDown(eventData);
        }

        /// <summary>
        /// CurrentTargetClick fires only when the button itself, not one of its children, was hit.
        /// </summary>
        public void PointerClick(GameButton gameButton, PointerEventData eventData)
        {
            if (!canPress(gameButton)) return;
            gameButton.ClickExecute(eventData);
            // The sound plays before the click signal, and only when the button has a sound key.
            if (!string.IsNullOrEmpty(gameButton.SoundKey))
            {
                SoundCmds.Play(gameButton.SoundKey);
            }
            gameButton.Signals.DispatchClick(eventData);
            if (eventData.pointerCurrentRaycast.gameObject == gameButton.gameObject)
            {
                gameButton.Signals.DispatchCurrentTargetClick(eventData);
            }
        }

        /// <summary>
        /// A button with hint data gets a hint behavior; null data removes it.
        /// </summary>
        public void UpdateHintData(GameButton btn, HintData _hintData)
        {
            if (_hintData == null)
            {
                // Destroying then clearing the field lets a later call with data build a new
                // behavior.
                btn.TmpHintBehavior?.Destroy();
                btn.TmpHintBehavior = null;
                return;
            }
            // Before Init no behavior is made; Init later calls this for each listed button whose
            // HintData is set.
            if (!_isInited)
            {
                return;
            }
            if (btn.TmpHintBehavior == null)
            {
                var behavior = Injector.InstantiateUnmapped<UIBehaviorHintTarget>();
                behavior.Data = _hintData;
                btn.TmpHintBehavior = behavior;
                behavior.Configurate(btn);
            }
            else
            {
                // An existing behavior just takes the new data, so this method gives a button at
                // most one behavior.
                btn.TmpHintBehavior.Data = _hintData;
            }
        }

        public void CloseHint(GameButton btn)
        {
            btn.TmpHintBehavior?.Hide();
        }
    }
}
