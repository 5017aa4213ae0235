/*
 * Base for operations that load one asset from a bundle, holding the request data (key, bundle
 * name, asset name and wanted type) and the loaded Result. ChangeData accepts new data only on an
 * operation in the Reseted state and rejects empty names, and reset clears that data so a pooled
 * instance can be configured again.
 */
using System;
using UnityEngine;
namespace Brirerix.Glib.assets
{
  public abstract class AssetLoadOperation : AbstractOperation
  {
    public UnityEngine.Object Result;
    public string Key;
    private string _bundleName;
    private string _assetName;
    public Type ResultType;

    public void ChangeData(string key, string bundleName, string assetName, Type resultType)
    {
      // A pooled instance must be reset before it can be reconfigured; any other state throws.
      if (this.State != States.Reseted)
        throw new Exception(string.Format("{0}!=States.Reseted", (object) this.State));
      // Only the two names are checked; key may be null or empty.
      if (string.IsNullOrEmpty(bundleName) || string.IsNullOrEmpty(assetName))
        throw new Exception(string.Format("Bad params! bundleName={0} assetName={1}", (object) bundleName, (object) assetName));
      this.Key = key;
      this._bundleName = bundleName;
      this._assetName = assetName;
      this.ResultType = resultType;
    }

    public string BundleName
    {
      get
      {
        return this._bundleName;
      }
    }

    public string AssetName
    {
      get
      {
        return this._assetName;
      }
    }

    protected override void reset()
    {
      this.Key = (string) null;
      this._bundleName = (string) null;
      this._assetName = (string) null;
      this.Result = (UnityEngine.Object) null;
    }
  }
}
