using UnityEngine;

namespace Brirerix.gui.debug
{
	/// <summary>
	/// Prefabs from which the debug panel builds its buttons and sliders.
	/// </summary>
	public class DebugPrefabLinks : MonoBehaviour
	{
		[SerializeField] public GameObject ButtonPrefab;
		[SerializeField] public GameObject SliderPrefab;
	}
}
