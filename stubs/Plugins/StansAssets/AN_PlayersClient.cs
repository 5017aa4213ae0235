// Stand-in for Stan's Assets' AN_PlayersClient: no current player can be read, as Google Play services are unavailable.
using System;
using SA.Android.GMS.Common;
using SA.Foundation.Templates;

namespace SA.Android.GMS.Games
{
	public class AN_PlayersClient
	{
		public void GetCurrentPlayer(Action<AN_LinkedObjectResult<AN_Player>> callback) => callback(new AN_LinkedObjectResult<AN_Player>(SA_Result.Unavailable));
		public void Dispose() { }
	}
}
