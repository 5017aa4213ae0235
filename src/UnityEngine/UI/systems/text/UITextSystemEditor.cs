/*
 * No-op text system: every method is empty, so text components are left as they are.
 */
using Brirerix.gui.comp;

namespace UnityEngine.UI.systems.text
{
    public class UITextSystemEditor : IUITextSystem
    {
        public void Init()
        {
        }

        public void DestroySystem()
        {
        }

        public void Validate(ICompText textAdv)
        {
            
        }
    }
}
