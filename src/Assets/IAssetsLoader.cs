/*
 * Loads assets by bundle and asset name, with optional completion and error callbacks, reads
 * assets already loaded, stops a pending load, and reports errors through a three-string signal.
 */
using System;
using UnityEngine;
using org.osflash.signals;

namespace Brirerix.assets
{
    public interface IAssetsLoader
    {
        Signal<string, string, string> ErrorSgn { get; }

        bool ContainsAsset(string bundleName, string assetName);

        T GetAsset<T>(string bundleName, string assetName) where T : UnityEngine.Object;

        /// <summary>
        /// Non-generic lookup whose result is typed as GameObject.
        /// </summary>
        GameObject GetAsset(string bundleName, string assetName);

        void LoadAsset<T>(string bundleName, string assetName, Action onLoaded = null, Action<string> onErrored = null) where T : UnityEngine.Object;

        void StopLoad(string bundleName, string assetName, Action onLoaded = null, Action<string> onErrored = null);
    }
}
