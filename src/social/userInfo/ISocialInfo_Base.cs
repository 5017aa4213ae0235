/*
 * Minimal social identity that exposes only a string uid.
 */
namespace Brirerix.social.userInfo 
{
	public interface ISocialInfo_Base
	{
		string uid { get;  }
	}
}
