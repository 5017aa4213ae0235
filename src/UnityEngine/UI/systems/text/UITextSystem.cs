/*
 * Sets the text of each ICompText from LocalizeTextProvider using its Data. Components validated
 * before Init are held in a list and processed when Init runs.
 */
using Brirerix.model.provider;
using System.Collections.Generic;
using Mivotix.Di;

namespace UnityEngine.UI.systems.text
{
    public class UITextSystem : IUITextSystem
    {
        [Inject]
        public LocalizeTextProvider LocalizeTextProvider;

        private bool _isInited;

        private List<ICompText> _pendingValidate = new List<ICompText>();

        public void Init()
        {
            // The flag is set first so that the replayed Validate calls write text rather than
            // re-queue into the list being iterated.
            _isInited = true;
            foreach (var item in _pendingValidate)
            {
                Validate(item);
            }
            _pendingValidate.Clear();
        }

        public void DestroySystem()
        {
            LocalizeTextProvider = null;
            _isInited = false;
            _pendingValidate.Clear();
        }

        public void Validate(ICompText textAdv)
        {
            if (_isInited == false)
            {
                _pendingValidate.Add(textAdv);
                return;
            }
            // A component without Data is given an empty string, so it does not keep its old text.
            if (textAdv.Data != null)
            {
                textAdv.text = LocalizeTextProvider.GetText(textAdv.Data);
            }
            else
            {
                textAdv.text = string.Empty;
                
            }

        }
    }
}
