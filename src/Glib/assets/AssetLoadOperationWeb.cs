/*
 * Loads one asset from a bundle. start requests the bundle through a pooled BundleTask unless
 * AssetProxy already records an outcome for it. update runs repeatedly: it waits for a
 * BundleFullLoaded entry, fails if the bundle failed, then starts LoadAssetAsync once and
 * completes or errors when that request is done. reset stops and pools any outstanding bundle task
 * before clearing the references.
 */
using UnityEngine;
using Glib.utils;
namespace Brirerix.Glib.assets
{
  public class AssetLoadOperationWeb : AssetLoadOperation
  {
    public IAssetCmds AssetCmds;
    public AssetProxy AssetProxy;
    private BundleTask _bundleTask;
    private AssetBundleRequest _request;

    protected override void start()
    {
      // Any key in BundleFullLoaded, true or false, means the bundle attempt is over, so no task
      // is needed.
      if (this.AssetProxy.BundleFullLoaded.ContainsKey(this.BundleName))
      {
        this._bundleTask = (BundleTask) null;
      }
      else
      {
        this._bundleTask = this.AssetProxy.GetBundleTask(this.BundleName, true);
        this.AssetCmds.GetAssetAsyncStart<BundleTask>(this._bundleTask);
      }
    }

    protected override void reset()
    {
      if (this._bundleTask != null)
      {
        // The null checks let reset run on an operation that was never configured or was already
        // reset.
        if (this.AssetCmds != null)
          this.AssetCmds.GetAssetAsyncStop<BundleTask>(this._bundleTask);
        if (this.AssetProxy != null)
          this.AssetProxy.TaskToStore((LoadTask) this._bundleTask);
        this._bundleTask = (BundleTask) null;
      }
      this.AssetCmds = (IAssetCmds) null;
      this.AssetProxy = (AssetProxy) null;
      this._request = (AssetBundleRequest) null;
      base.reset();
    }

    protected override void update()
    {
      if (this._bundleTask != null)
      {
        // Keeps returning until the bundle has an outcome, then pools the task so this branch runs
        // only once.
        if (!this.AssetProxy.BundleFullLoaded.ContainsKey(this.BundleName))
          return;
        this.AssetProxy.TaskToStore((LoadTask) this._bundleTask);
        this._bundleTask = (BundleTask) null;
      }
      // false means the bundle failed; GetBundleLoadError may report the bundle's own error or one
      // from a dependency.
      if (!this.AssetProxy.BundleFullLoaded[this.BundleName])
      {
        this.Error(string.Format("AssetLoadError BundleName={0} AssetName={1} error={2}", (object) this.BundleName, (object) this.AssetName, (object) this.AssetProxy.GetBundleLoadError(this.BundleName)));
      }
      else
      {
        // The request is created once; later updates only poll isDone.
        if (this._request == null)
        {
          AssetBundle assetBundle = this.AssetProxy.Bundles.Get<string, AssetBundle>(this.BundleName);
          if ((Object) assetBundle == (Object) null)
          {
            this.Error(string.Format("bundle == null. BundleName={0} AssetName={1}", (object) this.BundleName, (object) this.AssetName));
            return;
          }
          this._request = assetBundle.LoadAssetAsync(this.AssetName, this.ResultType);
        }
        if (!this._request.isDone)
          return;
        this.Result = this._request.asset;
        // A null asset, for example a missing name or a wrong type, is treated as an error.
        if ((Object) this.Result == (Object) null)
          this.Error(string.Format("request.asset == null. BundleName={0} AssetName={1}", (object) this.BundleName, (object) this.AssetName));
        else
          this.Complete();
      }
    }
  }
}
