/*
 * No-op image system: Init, DestroySystem and Validate have empty bodies, so no image is updated.
 */
using Brirerix.gui.comp;

namespace UnityEngine.UI.systems
{
    public class UIImageSystemEditor : IUIImageSystem
    {
        public void Init()
        {
        }

        public void DestroySystem()
        {
        }

        public void Validate(CompImage image)
        {
        }
    }
}
