/*
 * Lists item sort modes; Cards is the only one.
 */
namespace Brirerix.model.items
{
    public enum ItemSorters
    {
        Cards
    }

}
