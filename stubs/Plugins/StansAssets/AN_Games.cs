// Stand-in for Stan's Assets' AN_Games: the entry to the Play Games clients.
namespace SA.Android.GMS.Games
{
	public static class AN_Games
	{
		public static AN_PlayersClient GetPlayersClient() => new AN_PlayersClient();
		public static AN_GamesClient GetGamesClient() => new AN_GamesClient();
	}
}
