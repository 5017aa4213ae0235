/*
 * Network commands that initialize the channel and close it.
 */
namespace Brirerix.net
{
    public interface INetCmds
    {
        void Init();
        void CloseChannel();
    }
}
