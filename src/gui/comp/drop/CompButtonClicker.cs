/*
 * Click cycles the referenced light's shadow mode from Hard to Soft to None and back to Hard.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.gui.comp.drop {
    public class CompButtonClicker : MonoBehaviour {
        [SerializeField] public Light light;

        /// <summary>
        /// LightShadows has exactly these three values and each has a branch, so every call moves
        /// one step.
        /// </summary>
        public void Click() {
            if (this.light.shadows == LightShadows.Hard) {
                this.light.shadows = LightShadows.Soft;
            } else if (this.light.shadows == LightShadows.Soft) {
                this.light.shadows = LightShadows.None;
            } else if (this.light.shadows == LightShadows.None) {
                this.light.shadows = LightShadows.Hard;
            }
        }
    }
}
