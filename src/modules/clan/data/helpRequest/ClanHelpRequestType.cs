namespace Brirerix.modules.clan.data.helpRequest
{
	/// <summary>
	/// Kinds of clan help request, as in ClanHelpRequest_Base.type.
	/// </summary>
	public class ClanHelpRequestType
	{
		public const int PARTY_COMPLETE = ClanHelpsType.PARTY;
	}
}
