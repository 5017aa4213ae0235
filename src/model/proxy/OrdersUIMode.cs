/*
 * Lists order UI modes; WindowMode is an alias with Normal's value.
 */
namespace Brirerix.model.proxy
{
    public enum OrdersUIMode
    {
        Normal,
        Bubble1,
        Bubble2,
        WindowMode = Normal
    }
}
