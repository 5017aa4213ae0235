/*
 * Lists three Google auth types: OnlySilent, NoSilent and SilentAndNoSilent.
 */
namespace Brirerix.model.google
{
	public enum GoogleAuthTypes
	{
		OnlySilent, NoSilent, SilentAndNoSilent
	}
}
