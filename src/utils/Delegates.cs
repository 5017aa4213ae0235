/*
 * Declares a delegate type that takes no arguments and returns nothing.
 */
namespace utils
{
    public delegate void EmptyDelegate();
}
