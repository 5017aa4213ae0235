/*
 * Mirrors MonoBehaviour's coroutine methods, so a MonoBehaviour satisfies it directly and other
 * code can run coroutines through it.
 */
using System.Collections;
using UnityEngine;

namespace Brirerix.Glib.utils
{
	public interface ICoroutineContainer
	{
		Coroutine StartCoroutine(string methodName);
		Coroutine StartCoroutine(IEnumerator enumerator);
		void StopCoroutine(Coroutine coroutine);
		void StopCoroutine(IEnumerator enumerator);
		void StopCoroutine(string methodName);
		void StopAllCoroutines();
	}
}
