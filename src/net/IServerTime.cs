/*
 * Holds server time, delta and timeout values, which Init sets up.
 */
namespace Brirerix.net
{
    public interface IServerTime
    {
        int DeltaTime { get; set; }
        int CurrentTime { get; set; }
        int Timeout { get; }

        void Init(int servertime, int timeout = 0);
    }
}
