/*
 * Extended social profile: avatars in three sizes, a gender flag, birthday as an int, last online
 * time as a float, online and default flags, an update signal, and currency.
 */
using Glib.social.data.user;
using Brirerix.modules.playerInfo.info;
using org.osflash.signals;

namespace Brirerix.social.userInfo
{
	public interface ISocialInfo_Adv : ISocialProp, ISocialInfo_Base
	{
		string big_ava { get; }
		string midi_ava { get; }
		string small_ava { get; }
		
		bool isMan { get; }
		
		int birthday { get; }
		float last_online { get; }
		bool online { get; }
		bool isDefault { get; }
		
		Signal updated { get; }
		CurrencyInfo currency { get; }
	}
}
