namespace Brirerix.objects.brirerixObject.view
{
	/// <summary>
	/// A request to play an animation (or an animation group) and the callback to run when it
	/// completes.
	/// </summary>
	public struct AnimInfo
	{
		public string aName;
		public bool PlayAnim;
		public BrirerixObjectComponent.AnimationCompleteDelegate animationCompleteDelegate;
	}
}
