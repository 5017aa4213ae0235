/*
 * Creates a preparation handler for each tutorial whose SkipCondition is false and whose key
 * GetHandler maps, stores it in _handlers by key and activates it. A handler's start signal
 * records its key in ScriptProxy.PreparedTutorials. Its completion, or removal of its tutorial,
 * destroys the handler, drops the key and dispatches TutorialStopPrepared. The TutorialRemoved
 * listener is added after activation if any handler was kept, and it is removed when the last
 * handler goes.
 */
namespace Brirerix.script
{
	using System;
	using System.Collections.Generic;
	using Mivotix.Di;
	using global::Glib.utils;

	public class TutorialPrepareService
	{
		[Inject]
		public ScriptProxy ScriptProxy;
		
		[Inject]
		public ScriptSignals ScriptSignals;
        
        [Inject]
		public IInjector Injector;
        
        private Dictionary<string, TutorialPrepareAbstract> _handlers = new Dictionary<string, TutorialPrepareAbstract>();
		
		public void Activate()
		{
            // Copying the values lets the Activate calls below change ScriptProxy.Tutorials
            // without breaking this enumeration.
            var list = new List<TutorialAbstract>(ScriptProxy.Tutorials.Values);
			foreach (TutorialAbstract tutorial in list)
			{
				if (!tutorial.SkipCondition)
				{
                    var handler = this.GetHandler(tutorial.Key);
					if (handler != null)
					{
                        handler.Key = tutorial.Key;
                        // An existing entry under the same key is overwritten without being
                        // destroyed.
                        this._handlers[handler.Key] = handler;
                        handler.OnStartedSgn.addOnce(this.OnStarted);
                        handler.OnComplete.addOnce(this.OnHandlersComplete);
						// Activate comes last, so a handler that starts or completes at once is
						// already registered and its signals are already hooked.
						handler.Activate();
					}
				}
			}

			if (_handlers.Count > 0)
			{
				ScriptSignals.TutorialRemoved.add(OnTutorialRemoved);
			}
		}
		
		private void OnStarted(string tutorialKey)
		{
			if (!ScriptProxy.PreparedTutorials.Contains(tutorialKey))
			{
                ScriptProxy.PreparedTutorials.Add(tutorialKey);
			}
		}
		
		private void OnTutorialRemoved(string tutorialKey)
		{
			RemoveHandler(tutorialKey);
		}

		private void OnHandlersComplete(string tutorialKey)
		{
			RemoveHandler(tutorialKey);
		}
		
		private void RemoveHandler(string tutorialKey)
		{
			// With no handlers held, a removal returns here and dispatches nothing.
			if (_handlers.Count == 0)
			{
				return ;
			}
			TutorialPrepareAbstract handler = _handlers.Get(tutorialKey);
			if (handler != null)
			{
				handler.Destroy();
				_handlers.Remove(tutorialKey);
			}
			
			// While other handlers remain, the key is dropped and TutorialStopPrepared is
			// dispatched even when no handler was stored under this key.
			ScriptProxy.PreparedTutorials.Remove(tutorialKey);
			ScriptSignals.TutorialStopPrepared.dispatch(tutorialKey);
			if (_handlers.Count == 0)
			{
				ScriptSignals.TutorialRemoved.remove(OnTutorialRemoved);
			}
		}
		
		
		private TutorialPrepareAbstract GetHandler(string key)
		{
            // Unknown keys return null and get no handler. The key AcademyBuild yields
            // TutorialPrepareAcademyUpgrade, and AcademyUpgrade yields
            // TutorialPrepareAcademyAward.
            switch (key)
            {
            case "Level0":
            	return Injector.InstantiateUnmapped<TutorialPrepareLevel0 >();
            case "Level1":
            	return Injector.InstantiateUnmapped<TutorialPrepareLevel1 >();
            case "Level2":
            	return Injector.InstantiateUnmapped<TutorialPrepareLevel2 >();
            case "Trees":
            	return Injector.InstantiateUnmapped<TutorialPrepareTrees >();
            case "Juice":
            	return Injector.InstantiateUnmapped<TutorialPrepareJuice >();
            case "CowsBuild":
            	return Injector.InstantiateUnmapped<TutorialPrepareCowsBuild >();
            case "CowsBuy":
            	return Injector.InstantiateUnmapped<TutorialPrepareCowsBuy >();
            case "Trash":
            	return Injector.InstantiateUnmapped<TutorialPrepareTrash >();
            case "BalancerBuild":
            	return Injector.InstantiateUnmapped<TutorialPrepareBalancerBuild >();
            case "BalancerUnpack":
            	return Injector.InstantiateUnmapped<TutorialPrepareBalancerUnpack >();
            case "AcademyBuild":
            	return Injector.InstantiateUnmapped<TutorialPrepareAcademyUpgrade >();
            case "AcademyUpgrade":
            	return Injector.InstantiateUnmapped<TutorialPrepareAcademyAward >();
            }
			return null;
		}
	}
}
