/*
 * Contract for a marketing integration with a single Init entry point.
 */
namespace DefaultNamespace
{
    public interface IMarketingCmds
    {
        void Init();
    }
}
