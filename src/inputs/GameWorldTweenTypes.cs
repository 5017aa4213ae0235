/*
 * Integer tween type ids: Move is 0 and Zoom is 1.
 */
namespace Brirerix.inputs
{
    public static class GameWorldTweenTypes
    {
        public const int Move = 00;
        public const int Zoom = 01;
    }
}
