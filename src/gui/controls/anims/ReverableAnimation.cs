/*
 * Plays the attached Animator's current state forward or backward by writing a signed "Speed"
 * float. Forward restarts the state at its start when the computed time is negative. Backward
 * restarts it at its end when normalized time is past 1. Both do nothing until Start has found the
 * Animator.
 */
using UnityEngine;

namespace Brirerix.gui.controls.anims
{
	public class ReverableAnimation : MonoBehaviour 
	{
		private Animator _animator;
		
		void Start()
		{
			_animator = gameObject.GetComponent<Animator>();
		}

		public void Forward(float speed = 1f)
		{
			if (!_animator)
			{ 
				return;
			}
			
			_animator.SetFloat("Speed",speed);
			
			AnimatorStateInfo c = _animator.GetCurrentAnimatorStateInfo(0);
			AnimatorClipInfo[] clips = _animator.GetCurrentAnimatorClipInfo(0);

			// Time is clip length times normalized time, so a 2 s clip at 0.5 gives 1 s; with no
			// clip it is 0.
			var curTime = clips.Length > 0 ? clips[0].clip.length * c.normalizedTime : 0f;

			if ( curTime < 0)
			{
				_animator.Play( c.fullPathHash, 0, 0.0f);
			}        
		}

		public void Backward(float speed = -1f)
		{
			if (!_animator)
			{ 
				return;
			}        

			_animator.SetFloat("Speed",speed);

			AnimatorStateInfo c = _animator.GetCurrentAnimatorStateInfo(0);

			if ( c.normalizedTime > 1)
			{
				_animator.Play( c.fullPathHash, 0, 1f);
			}
		}
	}
}
