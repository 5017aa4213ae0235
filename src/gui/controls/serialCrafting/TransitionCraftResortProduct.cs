/*
 * Slides every ready product in the store sideways, then lets the window reorder the store. start
 * takes a pooled Tweener for each Normal slot up to the first Empty one and starts them all
 * together. Each finished tween bumps a shared counter. Once all have finished, UpdateStore snaps
 * the views back, returns the Tweeners to the pool and calls EmptyStoreToFirst before Complete.
 * With no Normal slot the reorder happens at once.
 */
namespace Brirerix.gui.controls.serialCrafting
{
	using System;
	using System.Collections.Generic;

	using DG.Tweening;

	using UnityEngine;

	using Signal = org.osflash.signals.Signal;

	internal class TransitionCraftResortProduct : TaskTransitionSerialCraft
	{
		/// <summary>
		/// Moves one store renderer's normal-state view to local x 202 over 0.5 seconds with linear
		/// easing, then signals. Reset puts x back to 0, kills the tween and drops all listeners,
		/// so the object can be pooled and reused.
		/// </summary>
		class Tweener
		{
			public UISerialCraftStoreRenderer Target;
			private DG.Tweening.Tweener _tween;

			public Signal OnComplete = new Signal();
			private const float Time = 0.5f;
			private const float Delta = 202.0f;

			public void Start ()
			{
				_tween = Target.NormalState.gameObject.transform.DOLocalMoveX (Delta, Time);
				_tween.SetEase(Ease.Linear);
				_tween.OnComplete (OnTweenComplete);
				_tween.Play ();
			}

			private void OnTweenComplete()
			{
				if (_tween != null)
				{
					_tween.Kill ();
					_tween = null;
				}
				Complete ();
			}

			private void Complete()
			{
				OnComplete.dispatch ();
			}

			public void Reset()
			{
				if (Target != null)
				{
					if(Target.NormalState != null)
					{
						Vector3 pos = Target.NormalState.gameObject.transform.localPosition;
						pos.x = 0.0f;
						Target.NormalState.gameObject.transform.localPosition = pos;
					}
					Target = null;
				}
				if (_tween != null)
				{
					_tween.Kill ();
					_tween = null;
				}
				if(OnComplete != null)
				{
					OnComplete.removeAll ();
				}
			}
		}

		private int _count = 0;
		List<Tweener> _store = new List<Tweener>();
		List<Tweener> _list = new List<Tweener>();

		public TransitionCraftResortProduct()
		{
			_findingGroups = new int[]{2,3,6};
			_settingGroups = new int[]{2,6};
		}

		protected override void start ()
		{
			_list.Clear ();

			// Unvisible slots are skipped but do not stop the scan. The first Empty slot ends it,
			// so slots after it are never moved.
			for(int i=0; i < _window.Store.Data.Count; i++)
			{
                UISerialCraftStoreData data = _window.Store.GetData(i);
				if(data.State == UISerialCraftStoreData.States.Normal)
				{
					var renderer = _window.Store.GetMediator(i) as UISerialCraftStoreRenderer;
					Tweener tw = GetTweener ();
					tw.Target = renderer;
					_list.Add (tw);
				}
				else if(data.State == UISerialCraftStoreData.States.Empty)
				{
					break;
				}
			}

			if(_list.Count == 0)
			{
				UpdateStore();
			}
			else
			{
				foreach(Tweener tw in _list)
				{
					tw.OnComplete.addOnce(OnTweenerComplete);
					tw.Start();
				}
			}

		}

        private void OnTweenerComplete() {
            _count++;
            // Example: with three tweens, the third completion brings the counter to 3 and
            // triggers the reorder.
            if ( _count >= _list.Count )
            {
                UpdateStore();
            }
        }

        /// <summary>
        /// Pooled Tweeners are reused first-in first-out; a new one is created only when the pool
        /// is empty.
        /// </summary>
        private Tweener GetTweener() {
            
            if(_store.Count > 0 ){
                Tweener res = _store[0];
                _store.RemoveAt(0);
                return res;
            }

            return new Tweener();
        }

        private void UpdateStore() {
            ResetTweener();
            _window.EmptyStoreToFirst();
            Complete();
        }

        private void ResetTweener()
		{
			if (_list.Count > 0)
			{
				foreach (Tweener tw in _list)
				{
					tw.Reset ();
					_store.Add (tw);
				}
				_list.Clear ();
			}
		}

		protected override void reset ()
		{
			ResetTweener ();
			_count = 0;
		}
	}

}
