namespace Brirerix.modules.socialEvent.data
{
	/// <summary>
	/// A return event step: reported under key once the player was away for the given days.
	/// </summary>
	public class _SocialEventReturnInfo
	{
		public string key;
		public int days;

		/// <summary>The absence in seconds.</summary>
		public virtual int getTime()
		{
			return days * 24 * 60 * 60;
		}
	}
}
