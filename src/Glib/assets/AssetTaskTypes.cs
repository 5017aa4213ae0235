namespace Brirerix.Glib.assets
{
    /// <summary>
    /// Kind of a LoadTask; AssetCmds picks the handler by it.
    /// </summary>
    public enum AssetTaskTypes
    {
        Assets,
        Bundle,
        File,
        Manifest,
        Scene
    }
}
