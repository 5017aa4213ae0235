/*
 * Runs a focus request for one object model as an async process. Execute builds a FocusCmd through
 * the injector, points its OnComplete at this process's Complete, starts it and returns at once.
 * FocusCmd subscribes to the focus-complete signal before it asks GameWorldCmds to focus, ignores
 * reports about other objects and invokes its callback at most once. destroy resets the command,
 * which drops the pending signal handler so no completion reaches a destroyed process.
 */
namespace Brirerix.script
{
	using System.Collections;
	using core;
	using v2;
	using gui.utils;
	using inputs;
	using objects;
	using Mivotix.Di;

	public class PFocus : AsyncProccess
	{
		[Inject]public IInjector Injector;
		
		private bool _useFocusTween = false;
		
		private bool _useAfterUpdate = true;
		
		private BrirerixObjectModel _brirerixObjectModel;
        
        private FocusCmd _cmd;
        
		public PFocus(BrirerixObjectModel brirerixObjectModel, bool useFocusTween = true, bool useAfterUpdate = true)
		{
			_useFocusTween = useFocusTween;
			_useAfterUpdate = useAfterUpdate;
			_brirerixObjectModel = brirerixObjectModel;
		}
        
        void onObjectFocusComplete()
		{
			this.Complete();
		}

		public override IEnumerator Execute()
		{
            _cmd = FocusCmd.FactoryMethod (Injector, _brirerixObjectModel, _useFocusTween, _useAfterUpdate);
            _cmd.OnComplete = this.onObjectFocusComplete;
            _cmd.Execute();
			yield break;
		}
        
		protected override void destroy()
		{
			if (_cmd != null)
			{
                _cmd.Reset();
                _cmd = null;
			}
			base.destroy();
		}
        
		public class FocusCmd
		{
			[Inject]public GameWorldCmds GameWorldCmds;
    			
			[Inject]public GameWorldSignals GameWorldSignals;

			public bool UseFocusTween;

			public bool UseAfterUpdate;

			public BrirerixObjectModel BrirerixObjectModel;
    		
    		public System.Action OnComplete;
    		
    		public static FocusCmd FactoryMethod(IInjector injector, BrirerixObjectModel objectModel, bool useTween, bool useAfterUdate)
    		{
    			var p = injector.InstantiateUnmapped<FocusCmd>();
    			p.BrirerixObjectModel = objectModel;
    			p.UseAfterUpdate = useAfterUdate;
    			p.UseFocusTween = useTween;
    			
    			return p;
    		}

			public void Execute()
			{
				// Subscribing first means a completion dispatched during FocusOnGameObject itself
				// is still caught.
				GameWorldSignals.OnObjectFocusComplete.add (onObjectFocusComplete);
				GameWorldCmds.FocusOnGameObject(BrirerixObjectModel, UseFocusTween, false);
			}

			private void onObjectFocusComplete(BrirerixObjectModel obj, bool isSuccess)
			{
				if (obj != BrirerixObjectModel)
				{
					return ;
				}
				
				// If the focus failed and UseAfterUpdate is set, a second focus without the tween
				// is requested, but the process still completes now rather than waiting for that
				// second result.
				if (!isSuccess && UseAfterUpdate)
				{
					GameWorldCmds.FocusOnGameObject(BrirerixObjectModel, false, false);
				}
				
				GameWorldSignals.OnObjectFocusComplete.remove (onObjectFocusComplete);
				this.Complete();
			}
    		
			private void Complete()
			{
				// The callback is cleared before it is invoked, so a repeated completion, or one
				// after Reset, calls nothing.
				var cb = OnComplete;
				OnComplete = null;
				cb?.Invoke();
			}
			
			public void Reset()
			{
				OnComplete = null;
				if (GameWorldSignals != null)
				{
					GameWorldSignals.OnObjectFocusComplete.remove (onObjectFocusComplete);
				}
			}
		}
	}
}
