/*
 * Copies Count into the assigned particle system's emission rate over time when UpdateCount is
 * called; nothing happens while System is unset.
 */
using UnityEngine;

namespace Brirerix.gui.comp
{
	public class ParticlesCountModifier : MonoBehaviour
	{
		[SerializeField]
		public ParticleSystem System;

		[SerializeField]
		public int Count;


		public void UpdateCount()
		{
			if (System != null)
			{
				var cache = System.emission;
				cache.rateOverTime = Count;
			}
		}
	}
}
