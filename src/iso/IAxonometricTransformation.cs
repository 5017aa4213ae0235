/*
 * Declares conversion of Vector3 points from screen to iso space and back.
 */
namespace Brirerix.iso
{
    using UnityEngine;

    public interface IAxonometricTransformation
    {
        Vector3 ScreenToIso(Vector3 p);
        Vector3 IsoToScreen(Vector3 p);
    }
}
