using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.unityExt {

	/// <summary>
	/// While enabled, the UI graphics of this object and its children draw with Material (such as
	/// a grey disabled look); disabling it gives them back their own materials.
	/// </summary>
	public class CanvasMaterial : MonoBehaviour
	{
		public Material Material;

		private readonly Dictionary<Graphic, Material> _saved = new Dictionary<Graphic, Material>();

		private void OnEnable()
		{
			foreach (var graphic in GetComponentsInChildren<Graphic>(true))
			{
				if (_saved.ContainsKey(graphic)) continue;
				_saved[graphic] = graphic.material;
				graphic.material = Material;
			}
		}

		private void OnDisable()
		{
			foreach (var pair in _saved)
				if (pair.Key != null) pair.Key.material = pair.Value;
			_saved.Clear();
		}
	}
}
