/*
 * Manages UI subsystems: Init and Destroy, plus access to the image, text localization and button
 * systems.
 */
namespace UnityEngine.UI
{
	public interface IUISystemManager
	{
		void Init();
		void Destroy();
		
		UnityEngine.UI.systems.IUIImageSystem ImageSystem { get; }

		UnityEngine.UI.systems.text.IUITextSystem TextLocalizationSystem { get; }
		UnityEngine.UI.systems.btn.IUIBtnSystem BtnSystem { get; }
	}
}
