/*
 * Unity layer names as strings: UI, UI objects, not render, and world objects.
 */
namespace Brirerix.unityExt {
	
	public static class UnityLayers
	{
		public const string UI 					= "UI";
		public const string UIObjects 			= "UIObjects";
		public const string NotRender 			= "NotRender";
		public const string WorldObjects 		= "WorldObjects";
	}
}
