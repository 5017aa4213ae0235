/*
 * Static shortcuts that build PObjMove processes for moving an object to a cell or to another
 * object. The walk variants use the "walking" animation and leave Speed unset, while the run
 * variants use "running" and set Speed to 1.5. Camera follow is on unless the caller passes false.
 */
using Brirerix.objects.brirerixObject.view;

namespace Brirerix.script.scenario.common
{
    public static class ObjectMoveFacade
    {
        public static PObjMove WalkToCell(BrirerixObjectMediator movingObject, IntPoint targetCell, bool useCameraFollow = true, string moveAnim = "walking")
        {
            return new PObjMove(movingObject, targetCell)
            {
                UseCameraFollow = useCameraFollow,
                MoveAnim = moveAnim
            };
        }

        /// <summary>
        /// The offsets default to 0 and are passed, together with the target object, to PObjMove's
        /// constructor.
        /// </summary>
        public static PObjMove WalkToObject(BrirerixObjectMediator movingObject, BrirerixObjectMediator targetObject, int offsetX = 0, int offsetY = 0, bool useCameraFollow = true, string moveAnim = "walking")
        {
            return new PObjMove(movingObject, targetObject, offsetX, offsetY)
            {
                UseCameraFollow = useCameraFollow,
                MoveAnim = moveAnim
            };
        }

        /// <summary>
        /// Differs from WalkToCell only in the animation name and the Speed of 1.5.
        /// </summary>
        public static PObjMove RunToCell(BrirerixObjectMediator movingObject, IntPoint targetCell, bool useCameraFollow = true, string moveAnim = "running")
        {
            return new PObjMove(movingObject, targetCell)
            {
                UseCameraFollow = useCameraFollow,
                MoveAnim = moveAnim,
                Speed = 1.5f
            };
        }

        public static PObjMove RunToObject(BrirerixObjectMediator movingObject, BrirerixObjectMediator targetObject, int offsetX = 0, int offsetY = 0, bool useCameraFollow = true, string moveAnim = "running")
        {
            return new PObjMove(movingObject, targetObject, offsetX, offsetY)
            {
                UseCameraFollow = useCameraFollow,
                MoveAnim = moveAnim,
                Speed = 1.5f
            };
        }
    }
}
