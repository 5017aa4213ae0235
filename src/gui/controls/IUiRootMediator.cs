/*
 * Extends IUIMediator with root data, a close key and a before-close hook.
 */
using Brirerix.gui.core;

namespace Brirerix.gui.controls
{
    public interface IUiRootMediator : IUIMediator
    {
        UIRootData Root { get; set; }
        void BeforeClose();
        string CloseKey { get; }
    }
}
