namespace Brirerix.Glib.assets
{
    /// <summary>
    /// Request for the raw bytes of the file at FilePath, known by FileKey. With CacheInProxy the
    /// handler keeps the result or error for later requests of the same key.
    /// </summary>
    public class FileTask : LoadTask
    {
        public string FileKey;
        public string FilePath;
        public bool CacheInProxy;
        public byte[] Result;

        public FileTask()
        {
            Type = AssetTaskTypes.File;
        }

        public override void Reset()
        {
            base.Reset();
            FileKey = null;
            FilePath = null;
            CacheInProxy = false;
            Result = null;
        }
    }
}
