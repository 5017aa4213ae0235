using org.osflash.signals;
using UnityEngine;

namespace Brirerix.gui.core.animations
{
	/// <summary>
	/// Sits beside the Animator of a view: fires its triggers and passes on the state exit events
	/// that AnimationStateUtil reports, keyed by the state's full path hash; nothing listens to
	/// enter and update.
	/// </summary>
	public class CompAnimatorUtil : MonoBehaviour
	{
		public readonly AnimationSignal StateExit = new AnimationSignal();
		/// <summary>
		/// Animation events of the clips, by their string parameter.
		/// </summary>
		public readonly Signal<string> OnStateEvent = new Signal<string>();

		private Animator _animator;

		private Animator animator => _animator != null ? _animator : (_animator = GetComponent<Animator>());

		public void OnStateEnter(int fullPathHash)
		{
		}

		public void OnStateExit(int fullPathHash)
		{
			StateExit.dispatch(fullPathHash);
		}

		public void OnStateUpdate(int fullPathHash)
		{
		}

		/// <summary>
		/// Called by the animation events of the clips.
		/// </summary>
		public void OnAnimationEvent(string evt)
		{
			OnStateEvent.dispatch(evt);
		}

		public void SetAnimatorTrigger(string trigger)
		{
			if (animator != null && !string.IsNullOrEmpty(trigger))
			{
				animator.SetTrigger(trigger);
			}
		}

		public bool HasState(string stateName)
		{
			return animator != null && !string.IsNullOrEmpty(stateName) && animator.HasState(0, Animator.StringToHash($"Base Layer.{stateName}"));
		}

		/// <summary>
		/// True while the current state of the base layer has not played through once.
		/// </summary>
		public bool InAnimation()
		{
			return animator != null && animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f;
		}

		public void SetSpeed(float speed)
		{
			if (animator != null)
			{
				animator.speed = speed;
			}
		}

		/// <summary>
		/// Puts the animator back in its default state with its parameters cleared.
		/// </summary>
		public void ResetToDefault()
		{
			if (animator != null)
			{
				animator.Rebind();
			}
		}
	}
}
