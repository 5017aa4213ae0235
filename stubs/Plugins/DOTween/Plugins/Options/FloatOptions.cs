// Stand-in for DOTween's FloatOptions: with snapping, a float tween moves by whole numbers.
namespace DG.Tweening.Plugins.Options
{
	public struct FloatOptions
	{
		public bool snapping;
	}
}
