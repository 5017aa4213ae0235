namespace Brirerix.Glib.assets
{
    /// <summary>
    /// Step-driven operation: Start once, then Update every tick until IsDone or IsError.
    /// </summary>
    public interface IOperation
    {
        void Start();
        void Update();
        void Reset();
        bool IsDone();
        bool IsError();
        string ErrorMessage { get; }
    }
}
