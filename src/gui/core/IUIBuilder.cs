/*
 * Declares a builder that produces a UiMediator typed by the same data type.
 */
using Brirerix.gui.controls;

namespace Brirerix.gui.core
{
    public interface IUIBuilder<TData>
    {
        UiMediator<TData> Build(TData data);
    }
}
