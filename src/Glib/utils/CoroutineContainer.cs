/*
 * Forwards coroutine start and stop calls to the Target MonoBehaviour, skipping them when Target
 * is unset or its game object is destroyed; start calls then return null instead of a Coroutine.
 */
using System;
using UnityEngine;
using System.Collections;
using Glib.utils;


namespace Brirerix.Glib.utils
{
	/// <summary>
	/// Serializable so Unity can store the Target reference as part of the owning object.
	/// </summary>
	[Serializable]
	public class CoroutineContainer:ICoroutineContainer
	{
		public MonoBehaviour Target;

		private bool IsValide ()
		{

			return Target != null && !Target.gameObject.IsDestroyed();
		}

		public Coroutine StartCoroutine (string methodName)
		{
			if(!IsValide()) return null;
			return Target.StartCoroutine (methodName);
		}

		public Coroutine StartCoroutine (IEnumerator enumerator)
		{
			if(!IsValide()) return null;
			return Target.StartCoroutine (enumerator);
		}

		public void StopCoroutine (Coroutine coroutine)
		{
			if(!IsValide()) return ;
			Target.StopCoroutine (coroutine);
		}

		public void StopCoroutine (IEnumerator enumerator)
		{
			if(!IsValide()) return ;
			Target.StopCoroutine (enumerator);
		}

		public void StopCoroutine (string methodName)
		{
			if(!IsValide()) return ;
			Target.StopCoroutine (methodName);
		}

		public void StopAllCoroutines ()
		{
			if(!IsValide()) return ;
			Target.StopAllCoroutines ();
		}
	}
}
