namespace Glib.behavior
{
    /// <summary>
    /// States of objects that can be played and stopped; the values are those of BehState.
    /// </summary>
    public static class StateableState
    {
        public const string PLAY = BehState.PLAY;
    }
}
