namespace org.osflash.signals
{
    /// <summary>
    /// Three-value Signal under the name BalancerSignals uses; listeners run in the order added.
    /// </summary>
    public class PrioritySignal<T1, T2, T3> : Signal<T1, T2, T3>
    {
    }
}
