// Stand-in for Stan's Assets' AN_GamesClient: where Play Games shows its pop-ups (nothing is shown here).
using SA.Android.App;

namespace SA.Android.GMS.Games
{
	public class AN_GamesClient
	{
		public void SetViewForPopups(AN_MainActivity activity) { }
		public void SetGravityForPopups(int gravity) { }
		public void Dispose() { }
	}
}
