namespace Assets.Brirerix.Glib.glib.src.utils
{
    /// <summary>
    /// How TimeFormat.getTimeString writes a number of seconds.
    /// </summary>
    public enum TimeFormats
    {
        Short,
        Full,
        TotalSeconds
    }
}
