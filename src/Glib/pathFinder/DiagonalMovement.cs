/*
 * Integer codes for when a path search may move diagonally, with a range check accepting codes 1
 * through 4.
 */
namespace Glib.pathFinder
{
    public class DiagonalMovement
    {
        public const int Always = 1;
        public const int Never = 2;
        public const int IfAtMostOneObstacle = 3;
        public const int OnlyWhenNoObstacles = 4;





        // validations
        public static bool valueIsValid(int type)
        {
            return type >= Always && type <= OnlyWhenNoObstacles;
        }

    }
}
