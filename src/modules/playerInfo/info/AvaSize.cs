/*
 * Three string constants naming sizes: small, midi and big.
 */
namespace Brirerix.modules.playerInfo.info
{
	public class AvaSize
	{
		public const string SMALL = "small";

		public const string MIDI = "midi";

		public const string BIG = "big";
	}
}
