// Stand-in for Stan's Assets' AN_MainActivity: the Android activity, absent here.
namespace SA.Android.App
{
	public class AN_MainActivity
	{
		public static AN_MainActivity Instance { get; } = new AN_MainActivity();
	}
}
