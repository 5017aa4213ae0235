using Brirerix.modules;

namespace Brirerix.catalystEvent
{
	/// <summary>
	/// The social events module; it needs no server data, so it is ready as soon as it is inited.
	/// </summary>
	public class SocialEventMng : GameModule
	{
		public override void Init()
		{
			base.Init();
			InitComplete();
		}
	}
}
