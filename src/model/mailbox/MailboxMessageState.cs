namespace Brirerix.model.mailbox
{
	/// <summary>
	/// MailboxMessageModel.State values.
	/// </summary>
	public enum MailboxMessageState
	{
		NotRead = MailboxMessageModel.STATE_NEW
	}
}
