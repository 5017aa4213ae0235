/*
 * Static entry point holding one IAssetCmds and one AssetProxy for the whole program. Init wires a
 * new executor, store and context around the given proxy, hooks the executor to the tick
 * dispatcher and creates and initializes AssetCmds. It then gives the store references to the
 * commands and the proxy, and does nothing if commands already exist. Destroy tears down the
 * commands before disposing the proxy.
 */
using Glib.src.utils;
namespace Brirerix.Glib.assets
{
  public class AssetsInstance
  {
    public static IAssetCmds AssetCmds;
    public static AssetProxy AssetProxy;

    public AssetsInstance()
    {
    }

    public static void Destroy()
    {
      if (AssetsInstance.AssetCmds != null)
      {
        AssetsInstance.AssetCmds.Destroy();
        AssetsInstance.AssetCmds = (IAssetCmds) null;
      }
      if (AssetsInstance.AssetProxy == null)
        return;
      AssetsInstance.AssetProxy.Dispose();
      AssetsInstance.AssetProxy = (AssetProxy) null;
    }

    public static bool IsInited()
    {
      return AssetsInstance.AssetCmds != null;
    }

    public static void Init(ITickDispatcher updater, AssetProxy proxy)
    {
      // Both IsInited and this guard look only at AssetCmds, so a second Init with another proxy
      // is ignored.
      if (AssetsInstance.AssetCmds != null)
        return;
      AssetsInstance.AssetProxy = proxy;
      OperationsExecutor operationsExecutor = new OperationsExecutor();
      OperationsStore operationsStore = new OperationsStore();
      AssetContext assetContext = new AssetContext() {
        AssetProxy = proxy, 
        OperationsExecutor = operationsExecutor, 
        OperationsStore = operationsStore
      };
      assetContext.OperationsExecutor.Init(updater);
      AssetsInstance.AssetCmds = new AssetCmds()
      {
        AssetContext = assetContext
      };
      AssetsInstance.AssetCmds.Init();
      // The store's links to the commands and the proxy are set last, after AssetCmds.Init has
      // run.
      operationsStore.AssetCmds = AssetsInstance.AssetCmds;
      operationsStore.AssetProxy = AssetsInstance.AssetProxy;
    }
  }
}
