// Stand-in for Stan's Assets' AN_Scopes: the scope names src asks for.
namespace SA.Android.GMS.Common
{
	public static class AN_Scopes
	{
		public const string GAMES = "https://www.googleapis.com/auth/games";
	}
}
