using UnityEngine;

namespace Brirerix.utils
{
    /// <summary>
    /// Null-safe SetActive that touches the object only when its state changes.
    /// </summary>
    public static class GOUtils
    {
        public static void SetActive(GameObject go, bool value)
        {
            if (go != null && go.activeSelf != value) go.SetActive(value);
        }

        public static void SetActive(Component component, bool value)
        {
            if (component != null) SetActive(component.gameObject, value);
        }
    }
}
