/*
 * Tears down a loaded game. It marks the app InClear, stops per-frame work, drops the injector and
 * destroys global services and caches, then unloads the Main scene and unused assets in a
 * coroutine. It finishes by destroying its coroutine host, resetting the state to NotLoaded and
 * firing AppDestroyed, which lets the outer application create a new inner app.
 */
using Brirerix.Glib.utils;
using System.Collections;
using Brirerix.Glib.utils.commands;
using Brirerix.animations.view;
using Brirerix.app.core;
using Brirerix.gui.controls;
using Brirerix.gui.utils;
using Brirerix.Glib.assets;
using Brirerix.Glib.google.auth;
using static Brirerix.gui.utils.BundleVariants;
using Brirerix.logSystem;
using Brirerix.net;
using Brirerix.preloader;
using Brirerix.statistic.service;
using Mivotix.Di;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Brirerix.app.cmds
{
	public class CmdAppClear : AsyncCom
	{
		[Inject] public LogSystemConfigurator LogSystemConfigurator;
		[Inject] public StatServices StatServiceses;
		[Inject] public AppProxy AppProxy;
		[Inject] public SpriteProvider SpriteProvider;
		[Inject] public AppContext AppContext;
		[Inject] public INetCmds net;


		private MonoBehaviour _coroutineContainer;
		private Coroutine _unloadCoroutine;
		private IInnerApplication _app;
		private PreloaderView _view;


		public CmdAppClear( )
		{
		}

		public ICom Init( PreloaderView view, MonoBehaviour coroutineContainer, IInnerApplication app )
		{
			_view = view;
			_app = app;
			_coroutineContainer = coroutineContainer;
			return this;
		}

		protected override void execute( )
		{
			// InClear is what makes OnDestroyApplication skip a second clear.
			_app.State = InnerApplicationState.InClear;


			// This is dispatched before any teardown, so listeners still see live services.
			_app.AppDestroyStart.dispatch( );
			if( AppProxy != null ) {
				AppProxy.CurrentProccesKey = global::Glib.commands.ProgressPhaseKey.DefaultPhase;
			}

			_view.Show( );
			_app.UpdateSignal.removeAll( );
			_app.LateUpdateSignal.removeAll( );

			// The injected members are null-checked below because the injector may have been null
			// when this command was created.
			_app.DI = null;
			GafAnimationCache.ResetInstance( );

			if( LogSystemConfigurator != null ) {
				LogSystemConfigurator.OnBeforeUnloadApp( );
			}

			if( StatServiceses != null ) {
				StatServiceses.Destroy( );
			}

			AssetLinkProxy.Clear( );
			AssetsInstance.Destroy( );
			UIEngine.Destroy( );

			Brirerix.sound.SoundsManager.Destroy( );
			OutlineCache.Destroy( );
			GafAnimationCache.Destroy( );
			if( net != null ) {
				net.CloseChannel( );
			}

			if( SpriteProvider != null ) {
				SpriteProvider.Destroy( );
			}

			BundleVariantsMap.Clear( );
			GoogleAuthInstance.Reset( );

			if( AppContext != null && AppContext.CoroutineContainer != null ) {
				AppContext.CoroutineContainer.StopAllCoroutines( );
			}

			_unloadCoroutine = _coroutineContainer.StartCoroutine( unloadAsync( ) );
		}

		private IEnumerator unloadAsync( )
		{
			var mainScene = SceneManager.GetSceneByName( "Main" );
			// The scene is unloaded only if it is loaded. Each async operation is waited for frame
			// by frame and then followed by a garbage collection.
			if( mainScene.IsValid( ) ) {
				var operation0 = SceneManager.UnloadSceneAsync( "Main" );
				if( operation0 != null ) {
					while( !operation0.isDone ) {
						yield return new WaitForEndOfFrame( );
					}

					System.GC.Collect( );
				}
			}

			var operation1 = Resources.UnloadUnusedAssets( );
			if( operation1 != null ) {
				while( !operation1.isDone ) {
					yield return new WaitForEndOfFrame( );
				}

				System.GC.Collect( );
			}

			_coroutineContainer.StopAllCoroutines( );
			// The host is the inner app component, so this removes that component from its
			// GameObject.
			Object.Destroy( _coroutineContainer );


			_app.State = InnerApplicationState.NotLoaded;
			_app.AppDestroyed.dispatch( );
			// Listeners such as the outer application's reload handler run before the signal is
			// cleared.
			_app.AppDestroyed.removeAll( );
			complete( );
		}

		protected override void reset( )
		{
			if( _unloadCoroutine != null ) {
				_coroutineContainer.StopCoroutine( _unloadCoroutine );
				_unloadCoroutine = null;
			}

			_app = null;
			_coroutineContainer = null;
			_view = null;
		}
	}
}
