/*
 * Extends IUIMediator with adding and removing child mediators.
 */
namespace Brirerix.gui.controls
{
    public interface IUiMediatorComposite: IUIMediator
    {
        void AddChild(IUIMediator child);
        void RemoveChild(IUIMediator child);
    }
}
