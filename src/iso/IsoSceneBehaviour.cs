/*
 * Unity component that owns a root IsoBase with an IsoSorterDefault and sorts it in every frame's
 * Update; Invalidate forces re-ordering on the next Update.
 */
using UnityEngine;

namespace Brirerix.iso
{
    public class IsoSceneBehaviour : MonoBehaviour
    {
        public readonly IsoBase IsoScene;

        public IsoSceneBehaviour()
        {
            IsoScene = new IsoBase {Sorter = new IsoSorterDefault()};
        }

        public void Update()
        {
            IsoScene.Sort();
        }

        public void Invalidate()
        {
            IsoScene.InvalidateSortingOrder();
        }
    }
}
