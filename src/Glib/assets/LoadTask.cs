/*
 * Describes a pending load request: its kind, its cache preference and its success or error
 * callbacks, with subclasses adding bundle or asset names. Reset clears the request data so
 * instances can be reused, while Type, set once in each constructor, stays fixed.
 */
using System;

namespace Brirerix.Glib.assets
{
    public class LoadTask
    {
        public Action OnLoaded;
        public Action<string> OnErrored;
        public AssetTaskTypes Type;
        public bool UseCache;

        public LoadTask()
        {
        }

        public virtual void Reset()
        {
            OnErrored = null;
            OnLoaded = null;
            UseCache = false;
        }

    }

    public class BundleTask : LoadTask
    {
        public string BundleName;

        public BundleTask()
        {
            Type = AssetTaskTypes.Bundle;
        }

        public override void Reset()
        {
            base.Reset();
            BundleName = null;
        }
    }

    public class AssetsTask : LoadTask
    {
        public string AssetName;
        public string BundleName;
        public string Key;
        public UnityEngine.Object Result;
        public Type ResultType;

        public AssetsTask()
        {
            Type = AssetTaskTypes.Assets;
        }

        /// <summary>
        /// Returns null when Result is missing or is not of type T.
        /// </summary>
        public T GetResult<T>() where T : UnityEngine.Object
        {
            return Result as T;
        }

        public override void Reset()
        {
            base.Reset();
            AssetName = null;
            BundleName = null;
            Key = null;
        }
    }
}
