namespace Brirerix.modules.clan.data.helpRequest
{
	/// <summary>
	/// Element ids of the clan items.
	/// </summary>
	public class ItemsTypes
	{
		public const int HEART = Brirerix.modules.storage.model.ResID.HEARTS;
	}
}
