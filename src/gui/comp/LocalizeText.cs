/*
 * Wraps the TextMeshProUGUI on the same object so its text can be set either directly or through
 * localization data. Assigning Data, Text or SetTextLink stores a TextData and hands this
 * component to the UI engine's text localization system through Validate. Text written through the
 * lowercase text property before the label is found is held in _cachedText and copied in once
 * Awake runs.
 */
using Brirerix.model.proxy.localizeText;

using TMPro;
using UnityEngine;
using UnityEngine.UI.systems.text;

namespace Brirerix.gui.comp
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    [AddComponentMenu("Game/LocalizeText")]
    public class LocalizeText : MonoBehaviour, ICompText
    {
        private TextMeshProUGUI _textUI;
        /// <summary>
        /// Pending text assigned before Awake; null when nothing is waiting.
        /// </summary>
        private string _cachedText;

        private Brirerix.model.proxy.localizeText.TextData _data;

        private void Awake()
        {
            _textUI = GetComponent<TextMeshProUGUI>();
            // Pending text is applied here, and the cache is cleared whether or not there was any.
            if (_cachedText != null)
            {
                _textUI.text = _cachedText;
            }
            _cachedText = null;
        }
        
        private void Start()
        {
            if (_textUI == null)
            {
                _textUI = GetComponent<TextMeshProUGUI>();
                _textUI.text = _cachedText;
                _cachedText = null;
            }
        }

        public Brirerix.model.proxy.localizeText.TextData Data
        {
            get => _data;
            set
            {
                _data = value;
                updateText();
            }
        }

        public string text
        {
            get => _textUI.text;
            set
            {
                if (_textUI != null)
                {
                    _textUI.text = value;
                } 
                else
                {
                    _cachedText = value;
                }
            }
        }

        void updateText()
        {
            UnityEngine.UI.UIEngine.Instance.Manager.TextLocalizationSystem.Validate(this);
        }

        public string Text
        {
            // A null string sets Data to null instead of building TextData; both paths still go
            // through updateText.
            set => Data = value == null ? null : LocalizeTextUtils.GetTextDataByValue(value);
        }

        public void SetTextLink(string textLink, string bundleKey = "UI")
        {
            // bundleKey defaults to "UI", so callers pass only the link for that bundle.
            Data = LocalizeTextUtils.GetTextData(bundleKey, textLink);
        }
    }
}
