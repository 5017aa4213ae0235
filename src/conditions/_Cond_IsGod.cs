namespace Brirerix.conditions
{
	/// <summary>
	/// isGod: holds for a service (debug) account, as the server marked it at sign-in.
	/// </summary>
	public class _Cond_IsGod : BaseCondition
	{
		public override bool isTrue { get { return Settings.IsDebugUid; } }
	}
}
