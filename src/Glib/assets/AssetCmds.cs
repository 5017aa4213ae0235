/*
 * Routes asset load tasks to one handler per task type: assets, bundles, files, manifest and
 * scenes. Each handler is created on first use with the current AssetContext, so the context must
 * be set before the first task of that type. Init hooks Unity's SpriteAtlasManager.atlasRequested
 * so late-bound sprite atlases load as asset tasks. Destroy tears down the created handlers,
 * destroys the context's executor and unhooks the event.
 */
using System;
using Brirerix.Glib.assets;
using Glib.utils;
using UnityEngine;
using UnityEngine.U2D;

namespace Brirerix.Glib.assets
{
	public class AssetCmds : IAssetCmds
	{
		/// <summary>
		/// Handlers copy this reference when they are created, so replacing it later does not
		/// change handlers that already exist.
		/// </summary>
		public AssetContext AssetContext;
		private AssetHandlerFiles _files;
		private AssetHandlerBundle _bundles;
		private AssetHandlerManifest _manifest;
		private AssetHandlerAsset _asset;
		private AssetHandlerScene _scene;

		public AssetCmds()
		{
		}


		public void Destroy()
		{
			if (_bundles != null)
			{
				_bundles.Destroy();
				_bundles = null;
			}

			if (_files != null)
			{
				_files.Destroy();
				_files = null;
			}

			if (_asset != null)
			{
				_asset.Destroy();
				_asset = null;
			}

			if (_scene != null)
			{
				_scene.Destroy();
				_scene = null;
			}

			if (_manifest != null)
			{
				_manifest.Destroy();
				_manifest = null;
			}

			if (AssetContext != null)
			{
				AssetContext.OperationsExecutor.Destroy();
				AssetContext = null;
			}

			SpriteAtlasManager.atlasRequested -= RequestLateBindingAtlas;
		}

		public void Init()
		{
			SpriteAtlasManager.atlasRequested += RequestLateBindingAtlas;
		}


		public void GetAssetAsyncStart<T>(T task) where T : LoadTask
		{
			GetHandler(task).GetAssetAsyncStart(task);
		}

		public void GetAssetAsyncStop<T>(T task) where T : LoadTask
		{
			GetHandler(task).GetAssetAsyncStop(task);
		}


		/// <summary>
		/// A handler is created and cached the first time its Type appears, and it is reused after
		/// that; a Type not listed here throws ArgumentException.
		/// </summary>
		private AssetHandlerAbstract<T> GetHandler<T>(T task) where T:LoadTask
		{
			if (task == null) throw new ArgumentNullException("task==null");
			switch (task.Type)
			{
				case AssetTaskTypes.Assets:
					if (_asset == null)
					{
						_asset = new AssetHandlerAsset()
						{
                            AssetContext=AssetContext,
                            AssetCmds=this
                        };
					}
					return _asset as AssetHandlerAbstract<T>;
				case AssetTaskTypes.Bundle:
					if (_bundles == null)
					{
						_bundles=new AssetHandlerBundle(){AssetContext=AssetContext};
					}
					return _bundles as AssetHandlerAbstract<T>;

				case AssetTaskTypes.File:
					if (_files == null)
					{
						_files=new AssetHandlerFiles(){AssetContext=AssetContext};
					}
					return _files as AssetHandlerAbstract<T>;
				case AssetTaskTypes.Manifest:
					if (_manifest == null)
					{
						_manifest=new AssetHandlerManifest(){AssetContext=AssetContext,AssetCmds=this};
					}
					return _manifest as AssetHandlerAbstract<T>;
				case AssetTaskTypes.Scene:
					if (_scene == null)
					{
						_scene=new AssetHandlerScene(){AssetContext=AssetContext,AssetCmds=this};
					}
					return _scene as AssetHandlerAbstract<T>;
				default:
					throw new ArgumentException(string.Format("Unknown type! type={0}", task.Type));
			}
		}

		public void RequestLateBindingAtlas(string tag, Action<SpriteAtlas> action)
		{
			// The atlas tag is mapped to a bundle name and loaded as a SpriteAtlas asset. Both
			// callbacks return the task to the proxy through TaskToStore after use. On error,
			// Unity's action is never called and only a log line is written.
			string bundleName = confs.addrInfo.Atlases.GetAtlasBundleNameWithVariant(tag);
			AssetsTask task = AssetContext.AssetProxy.GetAssetTask<SpriteAtlas>(bundleName, tag, true);
			task.OnLoaded += () =>
			{
				SpriteAtlas atlas = task.GetResult<SpriteAtlas>();
				action(atlas);
				AssetContext.AssetProxy.TaskToStore(task);
			};
			task.OnErrored += (string errorMessage) =>
			{
				Debug.Log("RequestLateBindingAtlas error, message=" + errorMessage);
				AssetContext.AssetProxy.TaskToStore(task);
			};
			GetAssetAsyncStart(task);
		}
	}
}
