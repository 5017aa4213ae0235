// Stand-in for DOTween's PathType: straight segments or a Catmull-Rom curve through the waypoints.
namespace DG.Tweening
{
	public enum PathType
	{
		Linear,
		CatmullRom
	}
}
