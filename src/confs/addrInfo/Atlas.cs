namespace Brirerix.confs.addrInfo
{
    /// <summary>
    /// A sprite atlas: its bare name and the asset bundle (with the variant) that holds it.
    /// </summary>
    public class Atlas
    {
        public string Name;
        public string Bundle;
    }
}
