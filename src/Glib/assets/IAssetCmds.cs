/*
 * Contract of the asset commands: Init, Destroy, and starting or stopping any LoadTask.
 */
namespace Brirerix.Glib.assets
{
    public interface IAssetCmds
    {
        void Init();
        void Destroy();
        void GetAssetAsyncStart<T>(T task) where T : LoadTask;
        void GetAssetAsyncStop<T>(T task) where T : LoadTask;
    }
}
