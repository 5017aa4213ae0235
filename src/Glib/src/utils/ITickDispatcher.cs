using org.osflash.signals;

namespace Glib.src.utils
{
    /// <summary>
    /// Source of frame ticks: TICK is dispatched once per tick between Start and Stop.
    /// </summary>
    public interface ITickDispatcher
    {
        Signal TICK { get; }
        void Start();
        void Stop();
    }
}
