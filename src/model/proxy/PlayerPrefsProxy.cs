/*
 * Holds a game key id that starts at the EMPTY_ID constant.
 */
using System.Security.Cryptography;

namespace Brirerix.model.proxy
{
	public class PlayerPrefsProxy
	{
		public const string GAME_KEY_ID = "GameKeyId";
		public const string EMPTY_ID = "EmptyId";

		public string GameKeyId = EMPTY_ID;
	}
}
