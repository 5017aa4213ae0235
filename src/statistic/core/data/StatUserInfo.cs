/*
 * Plain record of a session, a user's id, level and key, and the app, device, system and server
 * strings that go with them.
 */
namespace Brirerix.statistic.core.data
{
    public class StatUserInfo
    {
        public long SessionId;
        public int Gid;
        public int Level;
        public string Userkey;
        public string AdvId;
        public string AppBranch;
        public string AppVersion;
        public string DeviceModel;
        public string DeviceName;
        public string OperationSystem;
        public string Server;
    }
}
