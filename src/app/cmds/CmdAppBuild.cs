/*
 * Drives game startup as one asynchronous command. execute wires per-frame progress reporting,
 * starts services and fetches an advertising id. When the id arrives, a coroutine runs three
 * preloader tasks in order, configures assets, input and console, and then runs CmdInitApp.
 * InitializationComplete marks the app built, dispatches INIT_APP_COMPLETE and completes the
 * command. reset can undo the wiring at any stage.
 */
using System.Collections;
using System.Collections.Generic;
using Brirerix.analytics;
using Brirerix.app.core;
using Brirerix.assets;
using Brirerix.controller;
using Brirerix.gui.controls.cmds;
using Brirerix.Glib.utils;
using Brirerix.Glib.utils.commands;
using Brirerix.initApp;
using Brirerix.inputs;
using Brirerix.marketing.core;
using Brirerix.preloader;
using Brirerix.statistic.service;
using Brirerix.utils;
using Brirerix.utils.coroutine;
using Mivotix.Di;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Brirerix.app.cmds
{
	public class CmdAppBuild : AsyncCom
	{
		private Coroutine _loadCoroutine;
		private List<PreloaderTaskBase> _tasks = new List<PreloaderTaskBase>( );
		private MonoBehaviour _coroutineContainer;
		private CmdInitApp _initCmd;
		private global::Glib.src.utils.ITickDispatcher _appTickDispathcer;
		private TaskWeightControl _weightControl;
		private PreloaderView _view;
		private IInnerApplication _app;

		[Inject] public AppSignals AppSignals;
		[Inject] public Brirerix.utils.appTime.AppTimeService AppTimeService;
		[Inject] public IMarketingCmds Marketing;
		[Inject] public Brirerix.logSystem.commands.ILogCommands LogCommands;
		[Inject] public Brirerix.logSystem.LogSystemConfigurator LogSystemConfigurator;
		[Inject] public StatServices StatServiceses;
		[Inject] public IInjector Injector;
		[Inject] public AnalyticsCmds AnalyticsCmds;
		[Inject] public UICmds UICmds;

		[Inject] public AppContext AppContext;

		[Inject] public AppProxy AppProxy;

		[Inject] public CalculateProccesDurationService DurationService;
		[Inject] public Brirerix.logSystem.LogSystemConfigurator LogConfigurator;
		[Inject] public ConsoleCommands ConsoleCommands;

		public CmdAppBuild( )
		{
		}

		public ICom Init( MonoBehaviour coroutineContainer, PreloaderView view, IInnerApplication app )
		{
			_app = app;
			_view = view;
			_coroutineContainer = coroutineContainer;
			return this;
		}

		protected override void execute( )
		{
			_app.State = InnerApplicationState.InBuild;
			AppSignals.StartInitApp.dispatch( );
			// If HidePreloader fires before initialization ends, the preloader view is hidden and
			// the main scene is shown. InitializationComplete removes this handler afterwards.
			AppSignals.HidePreloader.addOnce( hidePreloader );
			_weightControl = new TaskWeightControl( );
			// The tick dispatcher is driven by the inner app's UpdateSignal, so it runs once per
			// frame until reset stops it.
			_appTickDispathcer = new AppTickDispatcher {
				UpdateSignal = _app.UpdateSignal
			};
			_appTickDispathcer.Start( );
			_tasks.Add( new PreloaderTaskInitValidateNetwork( ) );
			_tasks.Add( new PreloaderTaskInitAssetBundle( ) );
			_tasks.Add( new PreloaderTaskInitLoadScene( ) );
			_app.DI.InstantiateUnmapped<CmdConfigurateLocalize>( ).Execute( );

			AppTimeService.Start( );

			Marketing.Init( );

			Brirerix.Glib.web.WebRequestBuidler.Configure( _appTickDispathcer, Brirerix.Glib.web.WebRequestBuidler.RequestMetrics );

			StatServiceses.Init( );
			LogSystemConfigurator.OnStartPreloader( );


			var configurate = new ComAssetsConfigurate( );
			configurate.Start( _app.UpdateSignal );

			// The weights must exist before the first Update reads Progress. Update then redraws
			// the bar every frame.
			configureObserver( );
			_app.UpdateSignal.add( Update );
			Update( );

			_getAdvId = new Brirerix.initApp.ComGetAdvId( ) {
				ProgressPhase = global::Glib.commands.ProgressPhaseKey.FactoryMethod( "GetAdvId", null )
			};
			Injector.InjectInto( _getAdvId );
			_getAdvId.FinishCommand.addOnce( advIdReceived );
			_getAdvId.execute( );
		}

		private Brirerix.initApp.ComGetAdvId _getAdvId;

		private void hidePreloader( )
		{
			if( _view != null ) {
				_view.Reset( );
				_view.Hide( );
			}

			_app.MainSceneApp.Show( );
		}

		private void advIdReceived( global::Glib.utils.commands.AsyncCommand obj )
		{
			Injector.InstantiateUnmapped<Brirerix.initApp.CmdCalcSessionInfo>( ).execute( );
			// The coroutine is hosted on the inner app component, so destroying that component
			// ends it.
			_loadCoroutine = _coroutineContainer.StartCoroutine( executeAsync( ) );
		}


		private IEnumerator executeAsync( )
		{
			foreach( var taskBase in _tasks ) {
				// Each task shows 10% of its share as soon as it starts. With three tasks the
				// weights are about 0.0667 each plus 0.8, so starting the first task gives 0.1 ×
				// 0.0667 ≈ 0.0067 overall.
				_weightControl.SetTaskProgress( 0.1f, 1f );
				AppProxy.CurrentProccesKey = taskBase.PhaseKey( );

				DurationService.StartProccess( taskBase.PhaseKey( ).Key );

				Update( );
				taskBase.Start( _coroutineContainer );
				// Tasks are polled once per frame end and run strictly one after another.
				while( !taskBase.IsDone( ) ) {
					yield return new WaitForEndOfFrame( );
				}

				var errorMessage = taskBase.ErrorMessage( );
				var codeError = taskBase.CodeError( );
				// A task error is logged and ends the sequence. The command then never completes,
				// and the state stays InBuild.
				if( !string.IsNullOrEmpty( errorMessage ) ) {
					LogCommands.InvokeLog( logSystem.data.BrirerixLogPrefix.AppError, codeError, errorMessage );
					yield break;
				}

				taskBase.Complete( );
				DurationService.CompleteProccess( taskBase.PhaseKey( ).Key );

				_weightControl.SetTaskProgress( 1f, 1f );
				// After the three tasks, progress reaches 0.2 and the current slot moves to the
				// 0.8 weight that CmdInitApp reports into.
				_weightControl.IncCurrentTask( );
			}

			LogConfigurator.OnAppInitStart( );

			var cmdAssetsConfigure = new Brirerix.assets.ComAssetsManagerConfigure( );
			cmdAssetsConfigure.Init( AppSignals ).Execute( );

			Injector.MapValue( typeof(Brirerix.Glib.assets.IAssetCmds), Brirerix.Glib.assets.AssetsInstance.AssetCmds );
			Injector.GetInstance<IInputManager>( ).Init( );
			ConsoleCommands.Init( );

			// Without a main scene app nothing further runs, so initialization does not finish.
			if( _app.MainSceneApp != null ) {
				_app.MainSceneApp.Hide( );
				_initCmd = new CmdInitApp( );
				Injector.InjectInto( _initCmd );
				_initCmd.finish.addOnce( InitializationComplete );
				_initCmd.Init( _weightControl ).execute( );
			}
		}

		private void InitializationComplete( )
		{
			// After this point, a later HidePreloader dispatch no longer hides the view or shows
			// the main scene.
			if( AppSignals != null ) {
				AppSignals.HidePreloader.remove( hidePreloader );
			}

			UICmds.PreloadUiBundles( );

			AnalyticsCmds.InitProgress( string.Format( "InitializationComplete::{0}", _initCmd.start_log ) );
			LogSystemConfigurator.OnAppInitComplete( );

			_initCmd = null;

			var waitDoubleClick = new WaitDoubleClick( );
			Injector.InjectInto( waitDoubleClick );
			waitDoubleClick.Init( _appTickDispathcer, AppContext.CoroutineContainer );

			if( _view != null ) {
				_view.Clicked = null;
			}

			_app.State = InnerApplicationState.BuildComplete;

			_weightControl.Reset( );
			_app.UpdateSignal.remove( Update );

			AppProxy.CurrentProccesKey = global::Glib.commands.ProgressPhaseKey.Null( );
			if( Settings.USE_LOG ) {
				Debug.Log( "InitializationComplete" );
			}

			// Listeners such as AppDebugBehavior react to this before complete() triggers
			// OnComplete, on which the inner app stops the log handler.
			AppSignals.INIT_APP_COMPLETE.dispatch( );

			complete( );
		}

		private void configureObserver( )
		{
			for( int i = 0; i < _tasks.Count; i++ ) {
				// Splits 0.2 of the bar evenly across the preloader tasks, so three tasks get
				// about 0.0667 each.
				_weightControl.AddWeight( (0.2f / _tasks.Count) );
			}

			// The last 0.8 belongs to CmdInitApp, which receives this control.
			_weightControl.AddWeight( 0.8f );
		}

		private void Update( )
		{
			if( _view != null ) {
				_view.SetProgress( AppProxy.CurrentProccesKey, _weightControl.Progress );
			}
		}

		protected override void reset( )
		{
			// Every step is guarded, so reset works before execute, mid-build or after completion.
			// Afterwards _tasks is null, so the command cannot run again.
			if( AppSignals != null ) {
				AppSignals.HidePreloader.remove( hidePreloader );
			}

			if( _getAdvId != null ) {
				_getAdvId.reset( );
			}

			_getAdvId = null;

			if( _weightControl != null ) {
				_weightControl.Reset( );
			}

			_weightControl = null;

			if( _appTickDispathcer != null ) {
				_appTickDispathcer.Stop( );
			}

			_appTickDispathcer = null;

			if( _loadCoroutine != null ) {
				_coroutineContainer.StopCoroutine( _loadCoroutine );
				_loadCoroutine = null;
			}

			_coroutineContainer = null;
			_tasks = null;
			_view = null;

			if( _initCmd != null ) {
				_initCmd.reset( );
			}

			_initCmd = null;
			if( _app != null && _app.UpdateSignal != null ) {
				_app.UpdateSignal.remove( Update );
			}

			_app = null;
		}
	}
}
