using System;

namespace org.osflash.signals
{
    /// <summary>
    /// Signal with a single listener: setting Lisener replaces the previous one.
    /// </summary>
    public class MonoSignal
    {
        public Action Lisener;
        public void Dispatch() => Lisener?.Invoke();
        public void Clear() => Lisener = null;
    }

    public class MonoSignal<T1>
    {
        public Action<T1> Lisener;
        public void Dispatch(T1 a1) => Lisener?.Invoke(a1);
        public void Clear() => Lisener = null;
    }
}
