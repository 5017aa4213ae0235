/*
 * Shared state for asset loading: loaded bundles and their outcome flags, error text, the
 * manifest, cached assets keyed by bundle and asset name, and per-type pools of LoadTask objects.
 * Handlers and operations read and write the public dictionaries BundleFullLoaded, Bundles and
 * BundleErrors directly. The Get...Task methods hand out pooled tasks filled with request data,
 * and TaskToStore resets tasks and returns them to the pool. GetBundleDependencies filters the
 * manifest's dependency list by Variant and memoizes it, and GetBundleLoadError reads that memo.
 * Dispose unloads every bundle and empties all state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Glib.utils;

namespace Brirerix.Glib.assets
{
  public class AssetProxy
  {
    public string CachePath;
    public string DirectoryName;
    public bool IsLocalMode = true;
    public AssetBundleManifest AssetBundleManifest;
    public bool ManifestIsLoaded;
    public string ManifestBundleName;
    public string ManifestAssetName = "AssetBundleManifest";
    public string BaseUrl;
    public string Variant;
    public readonly Dictionary<string, uint> AssetsHash = new Dictionary<string, uint>();
    /// <summary>
    /// Pools of reusable tasks keyed by each task's runtime type.
    /// </summary>
    private Dictionary<Type, List<LoadTask>> _tasks = new Dictionary<Type, List<LoadTask>>();
    public readonly Dictionary<string, AssetBundle> Bundles = new Dictionary<string, AssetBundle>();
    public readonly Dictionary<string, string> BundleErrors = new Dictionary<string, string>();
    /// <summary>
    /// Presence of a key means the load attempt ended; the value is true for success and false for
    /// failure.
    /// </summary>
    public readonly Dictionary<string, bool> BundleFullLoaded = new Dictionary<string, bool>();
    private Dictionary<string, UnityEngine.Object> Assets = new Dictionary<string, UnityEngine.Object>();
    private Dictionary<string, List<string>> BundleDependencies = new Dictionary<string, List<string>>();
    public bool IsDisposed;

    /// <summary>
    /// Plain concatenation with no separator: CachePath "cache/" and DirectoryName "v1" give
    /// "cache/v1".
    /// </summary>
    public string CacheFullPath
    {
      get
      {
        return this.CachePath + this.DirectoryName;
      }
    }

    /// <summary>
    /// Returns null for a bundle with no outcome yet, and for a finished bundle with no error
    /// recorded for it or its memoized dependencies. Example: bundle "a" depends on "b", whose
    /// error is "timeout", so the result is "depend timeout". Dependencies count only after
    /// GetBundleDependencies has run for "a".
    /// </summary>
    public string GetBundleLoadError(string bundleName)
    {
      if (!this.BundleFullLoaded.ContainsKey(bundleName))
        return (string) null;
      if (this.BundleErrors.ContainsKey(bundleName))
        return this.BundleErrors[bundleName];
      if (this.BundleDependencies.ContainsKey(bundleName))
      {
        foreach (string bundleName1 in this.BundleDependencies[bundleName])
        {
          if (this.BundleErrors.ContainsKey(bundleName1))
            return string.Format("depend {0}", (object) this.BundleErrors[bundleName1]);
        }
      }
      return (string) null;
    }

    /// <summary>
    /// Unload(false) releases each bundle but leaves objects already loaded from it alive. The null
    /// test uses Unity's comparison, so destroyed bundles are skipped too.
    /// </summary>
    public void Dispose()
    {
      this.IsDisposed = true;
      this.ManifestIsLoaded = false;
      this.AssetBundleManifest = (AssetBundleManifest) null;
      this.AssetsHash.Clear();
      this.BundleErrors.Clear();
      this._tasks.Clear();
      foreach (AssetBundle assetBundle in this.Bundles.Values)
      {
        if ((UnityEngine.Object) assetBundle != (UnityEngine.Object) null)
          assetBundle.Unload(false);
      }
      this.Bundles.Clear();
      this.BundleFullLoaded.Clear();
      this.Assets.Clear();
      this.BundleDependencies.Clear();
    }

    public bool ContainsAsset(string bundleName, string assetName)
    {
      // Keys join bundle and asset names with "_", so "ui" and "button" give "ui_button";
      // GetAssetTask and GetSceneTask build the same form.
      string key = bundleName + "_" + assetName;
      return this.Assets.ContainsKey(key);
    }

    public T GetAsset<T>(string bundleName, string assetName) where T : UnityEngine.Object
    {
      string key = bundleName + "_" + assetName;
      return this.Assets.Get<string, UnityEngine.Object>(key) as T;
    }

    public void SetAsset(string bundleName, string assetName, UnityEngine.Object asset)
    {
      // A null asset, including a destroyed one under Unity's comparison, is ignored, so SetAsset
      // never removes an entry.
      if (!(asset != (UnityEngine.Object) null))
        return;
      string key = bundleName + "_" + assetName;
      this.Assets[key] = asset;
    }

    /// <summary>
    /// Url is BaseUrl plus ManifestBundleName with no separator; the manifest is always requested
    /// with UseCache false.
    /// </summary>
    public ManifestTask GetManifestTask()
    {
      ManifestTask task = this.GetTask<ManifestTask>();
      task.AssetName = this.ManifestAssetName;
      task.BundleName = this.ManifestBundleName;
      task.Url = this.BaseUrl + this.ManifestBundleName;
      task.UseCache = false;
      return task;
    }

    /// <summary>
    /// Reuses the first pooled instance stored under exactly typeof(T), otherwise creates a new
    /// one. TaskToStore files tasks by runtime type, so the cast matches.
    /// </summary>
    public T GetTask<T>() where T : LoadTask, new()
    {
      Type index = typeof (T);
      if (this._tasks.ContainsKey(index))
      {
        List<LoadTask> list = this._tasks[index];
        if (list.Count > 0)
        {
          LoadTask loadTask = list[0];
          list.RemoveAt(0);
          return loadTask as T;
        }
      }
      return new T();
    }

    /// <summary>
    /// Reset runs before the duplicate check, so storing the same task twice resets it twice but
    /// pools it once.
    /// </summary>
    public void TaskToStore(LoadTask task)
    {
      if (task == null)
        return;
      task.Reset();
      Type type = task.GetType();
      if (!this._tasks.ContainsKey(type))
        this._tasks[type] = new List<LoadTask>();
      else if (this._tasks[type].Contains(task))
        return;
      this._tasks[type].Add(task);
    }

    public FileTask GetFileTask(string fileKey, string fileUrl, bool useCache)
    {
      FileTask task = this.GetTask<FileTask>();
      task.FileKey = fileKey;
      task.FilePath = fileUrl;
      task.UseCache = useCache;
      return task;
    }

    public BundleTask GetBundleTask(string bundleName, bool useCache = true)
    {
      BundleTask task = this.GetTask<BundleTask>();
      task.BundleName = bundleName;
      task.UseCache = useCache;
      return task;
    }

    public AssetsTask GetAssetTask<T>(string bundleName, string assetName, bool useCache = true) where T : UnityEngine.Object
    {
      AssetsTask task = this.GetTask<AssetsTask>();
      task.BundleName = bundleName;
      task.AssetName = assetName;
      task.Key = bundleName + "_" + assetName;
      task.UseCache = useCache;
      task.ResultType = typeof (T);
      return task;
    }

    public SceneTask GetSceneTask(string bundleName, string assetName, bool isAdditive, bool useCache = true)
    {
      SceneTask task = this.GetTask<SceneTask>();
      task.BundleName = bundleName;
      task.AssetName = assetName;
      task.IsAdditive = isAdditive;
      task.UseCache = useCache;
      task.Key = bundleName + "_" + assetName;
      return task;
    }

    /// <summary>
    /// Memoized per bundle name. The first call builds the filtered list, and later calls return a
    /// copy of it even if the manifest arrives afterwards. Without a manifest, the first call
    /// memoizes an empty list and returns null, and later calls return an empty array.
    /// </summary>
    public string[] GetBundleDependencies(string bundleName)
    {
      string[] strArray = (UnityEngine.Object) this.AssetBundleManifest != (UnityEngine.Object) null ? this.AssetBundleManifest.GetAllDependencies(bundleName) : null;
      if (this.BundleDependencies.ContainsKey(bundleName))
        return this.BundleDependencies[bundleName].ToArray();
      List<string> stringList = new List<string>();
      if (strArray != null)
      {
        foreach (string name in strArray)
        {
          // A name is kept unless GetFirst(str, 1) is "." and str differs from "." + Variant.
          string str = StringUtils.GetLast(name, 3);
          if (!(StringUtils.GetFirst(str, 1) == ".") || !(str != "." + this.Variant))
            stringList.Add(name);
        }
      }
      this.BundleDependencies.Add(bundleName, stringList);
      return strArray != null ? stringList.ToArray() : null;
    }
  }
}
