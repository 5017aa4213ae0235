/*
 * Base for scene loads: ChangeData stores the key, bundle, scene name and whether to load
 * additively, and subclasses act on these fields. reset clears the names, and subclass resets call
 * it after their own cleanup.
 */
using Brirerix.Glib;
using System;
using UnityEngine;

namespace Brirerix.Glib.assets
{
    public abstract class SceneLoadOperation : AbstractOperation
    {
        public String Key;
        public String BundleName;
        public String AssetName;
        public bool IsAdditive;

        protected SceneLoadOperation() : base()
        {
        }

        public void ChangeData(string key, string bundleName, string assetName, bool isAdditive)
        {
            Key = key;
            BundleName = bundleName;
            AssetName = assetName;
            IsAdditive = isAdditive;
        }

        protected override void reset()
        {
            Key = null;
            BundleName = null;
            AssetName = null;
        }

    }
}
