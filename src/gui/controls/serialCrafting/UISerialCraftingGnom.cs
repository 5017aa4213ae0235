/*
 * Drives the gnome's Spine animation between a waiting pose and a working pose. ToWait and ToWork
 * each queue an optional transition clip followed by the resting clip, then start the queue. Only
 * one run goes at a time, so calls made during a run just append their tasks. Finished tasks go
 * back to a pool, and disable drops the queue and every animation listener. dataChanged sets the
 * asset and jumps straight to the pose matching the model's craft state.
 */
using System.Collections.Generic;

namespace Brirerix.gui.controls.serialCrafting
{
	using System;

	using comp = Brirerix.gui.comp.serialCrafting;

	public class UISerialCraftingGnom : UiMediatorComposite<model.proxy.craft.SerialCraftObjectModel, comp.CompSerialCraftGnom>
	{
		/// <summary>
		/// One queued clip: it sets the animation name on the shared spine data and applies it. A
		/// transition task waits for the spine's animation-complete signal, while a resting task
		/// completes inside Start.
		/// </summary>
		class TaskTransition
		{
			public string AnimName;
			public UiSpine UiSpine;
			public UISpineData Data;
			public bool UseTransition;
			public Action OnComplete;

			public void Start()
			{
				Data.AnimationName = AnimName;
				// The listener is added before Data is assigned, so it is already in place when
				// the new clip begins.
				if(UseTransition)
					UiSpine.AnimComplete.addOnce( Complete );
				UiSpine.Data = Data;
				if(!UseTransition)
					Complete ();
			}

			private void Complete()
			{
				if(OnComplete != null)
					OnComplete.Invoke();
			}

			public void Reset()
			{
				OnComplete = null;
				if (UiSpine != null)
				{
					UiSpine.AnimComplete.remove( Complete );
					UiSpine = null;
				}
			}
		}

		private const string WaitState = "state_empty";
		private const string WaitTransition = "state_close";

		private const string WorkState = "state_work";
		private const string WorkTransition = "state_open";

		[Mivotix.Di.Inject]
		public gui.utils.UIBuilder UIBuilder;

		private UiSpine _spine;
		private UISpineData _spineData;

		public bool IsWorking = false;

		List<TaskTransition> _pool = new List<TaskTransition> ();
		List<TaskTransition> _transitions = new List<TaskTransition>();
		private bool _executed;

		public UISerialCraftingGnom () {}

		protected override void init()
		{
			base.init();
			_spineData = new UISpineData()
					{
                        UseRandomFrame = false,
                        UseRandomFlip = false
					};
			_spine = UIBuilder.BuildSpine(View.gameObject, this);
		}

		public override void dataChanged ()
		{
			base.dataChanged();
			if(Data != null)
			{
				_spineData.AssetLink = Data.CraftInfo.Gnom;
				if(Data.CraftState == model.proxy.craft.SerialCraftState.Wait)
				{
					ToWait(false);
				}
				else
				{
					ToWork(false);
				}
			}
			else
			{
				_spine.Data = null;
			}
		}

		private void _transitionsToPool(TaskTransition t)
		{
            if( null == t)
                return;
            
			t.Reset();
            // A destroyed control keeps no pooled tasks; the task is still reset first.
            if(State == UiMediatorState.Destroyed)
                return;
            
			_pool.Add (t);
		}

		private TaskTransition _getTransition()
		{
			if(_pool.Count > 0)
			{
				TaskTransition t = _pool[0];
				_pool.RemoveAt(0);
				return t;
			}

			return new TaskTransition();
		}

		private void _resetTranstition()
		{
			_executed = false;
			foreach(TaskTransition t in _transitions)
			{
				_transitionsToPool(t);
			}

			_transitions.Clear();
			
		}

		public void ToWait(bool useTransition = true)
		{
			IsWorking = false;
			if (useTransition)
			{
				TaskTransition t = _getTransition();
				t.UiSpine = _spine;
				t.Data = _spineData;
				t.UseTransition = true;
				t.AnimName = WaitTransition;
				_transitions.Add( t );
			}

			{
				TaskTransition t = _getTransition();
				t.UiSpine = _spine;
				t.Data = _spineData;
				t.UseTransition = false;
				t.AnimName = WaitState;
				_transitions.Add( t );
			}

			_startTransitions();
			
		}

		private void _startTransitions()
		{
			// _executed stays true until the queue empties, so a second ToWork or ToWait during a
			// run only adds to the queue.
			if(_executed)
				return;
			_executed = true;
			_nextTransition();
		}

		/// <summary>
		/// Example: ToWork(true) queues "state_open" then "state_work". The first finishes on the
		/// spine's signal. The second completes inside Start, re-entering here to find an empty
		/// queue and clear _executed.
		/// </summary>
		private void _nextTransition()
		{
			if (_transitions.Count > 0)
			{
				TaskTransition t = _transitions[0];
				t.OnComplete = _transitionComplete;
				t.Start();
			}
			else
			{
				_complete();
			}
		}

		private void _transitionComplete()
		{
			// The finished task is always the head of the queue, since only the head is ever
			// started.
			TaskTransition t = _transitions[0];
			_transitions.RemoveAt( 0 );
			_transitionsToPool( t );
			_nextTransition();
		}

		private void _complete()
		{
			_executed = false;
		}

		public void ToWork(bool useTransition = true)
		{
			IsWorking = true;
			if (useTransition)
			{
				TaskTransition t = _getTransition();
				t.UiSpine = _spine;
				t.Data = _spineData;
				t.UseTransition = true;
				t.AnimName = WorkTransition;
				_transitions.Add( t );
			}

			{
				TaskTransition t = _getTransition();
				t.UiSpine = _spine;
				t.Data = _spineData;
				t.UseTransition = false;
				t.AnimName = WorkState;
				_transitions.Add( t );
			}

			_startTransitions();
		}

		protected override void disable ()
		{
			_resetTranstition();
			_spine.AnimComplete.removeAll();
			base.disable ();
		}
	}

}
