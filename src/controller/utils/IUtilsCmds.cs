/*
 * Declares commands to open a URL and to show an anons by id and target level.
 */
namespace Brirerix.controller.utils
{
    public interface IUtilsCmds
    {
        void OpenUrl(string url);
        void ShowAnons(int anonsId, int targetLevel);
    }
}
