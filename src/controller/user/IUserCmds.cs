/*
 * Declares link commands keyed by an integer platform type: accept with a uid, decline, remove,
 * save, and a status request.
 */
using Glib.utils.commands;

namespace Brirerix.controller.user
{
    public interface IUserCmds
    {
        void AcceptLink(int platformType, string uid);
        void DeclineLink(int platformType);
        void RemoveLink(int platformType);
        void GetLinkStatus();
        void SaveLink(int platformType);
    }
}
