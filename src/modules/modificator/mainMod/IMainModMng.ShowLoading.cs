/*
 * Adds showLoading, which takes a string key, to the partial IMainModMng interface.
 */
namespace Brirerix.modules.modificator.mainMod
{
    public partial interface IMainModMng
    {
        void showLoading(string key);
    }
}
