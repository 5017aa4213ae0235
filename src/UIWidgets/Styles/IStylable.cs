/*
 * Contracts to apply a Style, alone or with a typed style part; both return a bool.
 */
namespace UIWidgets.Styles
{
    public interface IStylable
    {
        
        bool SetStyle(Style style);
    }
    public interface IStylable<T>
    {
        
        bool SetStyle(T styleTyped, Style style);
    }
}
