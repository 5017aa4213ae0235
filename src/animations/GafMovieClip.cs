using System;
using UnityEngine;

namespace Brirerix.animations
{
	/// <summary>
	/// One state of a GAF view: the clip prefab and its offset from the object's origin.
	/// </summary>
	[Serializable]
	public class GafMovieClip
	{
		public GameObject ClipPrefab;
		public float X;
		public float Y;
	}
}
