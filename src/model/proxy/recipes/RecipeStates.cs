/*
 * Integer recipe states from 0 to 2; None and Started are aliases for Undefined and Work.
 */
namespace Brirerix.model.proxy.recipes
{
    public static class RecipeStates
    {
        public const int Undefined = 0;
        public const int Work = 1;
        public const int Complete = 2;
        public const int None = Undefined;
        public const int Started = Work;
    }
}
