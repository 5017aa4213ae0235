namespace Brirerix.modules.award
{
	/// <summary>
	/// Award module: holds no server state, so it is initialised and ready at once.
	/// </summary>
	public class AwardModule : GameModule
	{
		public override void Init()
		{
			base.Init();
			InitComplete();
		}

		public override void Activate()
		{
			base.Activate();
			ready();
		}
	}
}
