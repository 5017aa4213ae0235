/*
 * Declares a string object key with getter and setter methods and a link-provider registration
 * flag.
 */
namespace Brirerix.gui
{
    public interface IKeyObject
    {
        string GetObjectKey();
        void SetObjectKey(string value);
        bool IsRegisteredInLinkProvider { set; get; }
    }
}
