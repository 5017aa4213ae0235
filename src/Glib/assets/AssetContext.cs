/*
 * Holds the operation pool, the executor and the asset proxy shared by the handlers.
 */
namespace Brirerix.Glib.assets
{
    public class AssetContext
    {
        public OperationsStore OperationsStore;
        public OperationsExecutor OperationsExecutor;
        public AssetProxy AssetProxy;
    }
}
