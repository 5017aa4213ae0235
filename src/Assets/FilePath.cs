/*
 * Plain data holder that pairs a file URL and a key with a cache flag.
 */
namespace Brirerix.assets
{
    public class FilePath
    {
        public string Url;
        public string Key;
        public bool UseCache;

        public FilePath()
        {
            
        }
    }
}
