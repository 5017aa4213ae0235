// Stand-in for DOTween's DOTweenComponent: the hidden script whose Update advances every tween once a frame.
using UnityEngine;

namespace DG.Tweening
{
	public class DOTweenComponent : MonoBehaviour
	{
		static DOTweenComponent _instance;

		// Made with the first tween, as DOTween does, on an object that survives scene loads.
		internal static void Ensure()
		{
			if (_instance != null) return;
			var go = new GameObject("[DOTween]");
			DontDestroyOnLoad(go);
			_instance = go.AddComponent<DOTweenComponent>();
		}

		void Update() => DOTween.Update(Time.deltaTime);
	}
}
