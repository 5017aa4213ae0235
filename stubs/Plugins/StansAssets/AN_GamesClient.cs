// Stand-in for Stan's Assets' AN_GamesClient: where Play Games shows its pop-ups (nothing is shown here).
using SA.Android.App;

namespace SA.Android.GMS.Games
{
	public class AN_GamesClient
	{
		public AN_MainActivity PopupsView { get; private set; }
		public int PopupsGravity { get; private set; }

		public void SetViewForPopups(AN_MainActivity activity) => PopupsView = activity;
		public void SetGravityForPopups(int gravity) => PopupsGravity = gravity;
		public void Dispose() { }
	}
}
