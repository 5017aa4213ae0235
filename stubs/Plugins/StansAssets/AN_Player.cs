// Stand-in for Stan's Assets' AN_Player: a Play Games player.
namespace SA.Android.GMS.Games
{
	public class AN_Player
	{
		public string Id { get; internal set; }
	}
}
