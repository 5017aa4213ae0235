/*
 * String keys for GameObjectProperties entries; DEFAULT is used in place of a null key.
 */
namespace Brirerix.gameObjs.properties
{
	public class PropertyTypes
	{
		public const string DEFAULT = "default";
		public const string SCRIPTS = "scripts";
		public const string GAME_OBJECT = "gameObject";
		public const string BUBBLE = "bubble";
	}
}
