/*
 * Declares a contract with a single parameterless Init method that returns nothing.
 */
namespace frame8.Logic.Core.Interfaces
{
    public interface IInitializable8
    {
        void Init();
    }
}
