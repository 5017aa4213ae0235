namespace Brirerix.Glib.web
{
    /// <summary>
    /// Outcome counts of the requests that WebRequestBuidler watches.
    /// </summary>
    public class WebRequestMetrics
    {
        public int Succeeded;
        public int Failed;
        public long Bytes;
        public float Seconds;
    }
}
