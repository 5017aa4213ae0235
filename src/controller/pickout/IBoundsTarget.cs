/*
 * Exposes a target's position, its Unity Bounds, a valid center and size, and whether it is
 * visible.
 */
using UnityEngine;

namespace Brirerix.controller.pickout
{
    public interface IBoundsTarget
    {
        Vector3 Position { get; }
        Bounds Bounds { get; }
        Vector3 GetValidCenter();
        Vector3 GetValidSize();
        bool TargetIsVisible { get; }
    }
}
