/*
 * Acts as a facade over three social managers, each created on first access and then injected
 * through Injector, which must already be set. hasInfo and the two lookups delegate to those
 * managers. The "as" casts return null when the stored object is not of the requested type.
 */
using Mivotix.Di;
using Brirerix.social.userInfo;
using Brirerix.social.invite;

namespace Brirerix.social
{
public class SocialManager
{
	[Inject]
	public IInjector Injector;

    private SocialInfoMng _info;
	private SocialInfoMng_Additional _additional;
	private InviteMng _invite;
	
	public SocialManager()
	{

	}
	
    public SocialInfoMng Info
    {
        get
		{
			if(_info == null)
			{
				_info = new SocialInfoMng();
				Injector.InjectInto(_info);

			}
			return _info;
        }
    }

	public SocialInfoMng_Additional Additional
	{
		get
		{
			if(_additional == null)
			{
				_additional = new SocialInfoMng_Additional();
				Injector.InjectInto(_additional);

			}
			return _additional;
		}
	}

	public InviteMng Invite
	{
		get
		{
			if(_invite == null)
			{
				_invite = new InviteMng();
				Injector.InjectInto(_invite);

			}
			return _invite;
		}
	}

	public bool hasInfo(string uid)
	{
		return Info.hasInfo(uid);
	}

	public ISocialInfo_Adv getInfo(string uid)
	{
		return Info.getInfo(uid) as ISocialInfo_Adv;
	}

	public virtual SocialInfo_Additional getAdditionalInfo(string uid)
	{
		return Additional.getInfo(uid) as SocialInfo_Additional;
	}
}
}
