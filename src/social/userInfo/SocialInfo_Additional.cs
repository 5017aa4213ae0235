using Glib.social.api.info;
using org.osflash.signals;

namespace Brirerix.social.userInfo
{
	/// <summary>
	/// Whether the user has paid in the app or on the network. With no data from the network the info becomes
	/// default, which still counts as present.
	/// </summary>
	public class SocialInfo_Additional : ISocialInfo_Base
	{
		private readonly string _uid;
		private bool _hasInfo;
		private bool _isDefault;
		private bool _appPayer;
		private bool _okPayer;
		private Signal _updatedSgn;

		public SocialInfo_Additional(string uid)
		{
			_uid = uid;
		}

		public string uid { get { return _uid; } }
		public bool hasInfo { get { return _hasInfo; } }
		public bool isDefault { get { return _isDefault; } }
		public bool app_payer { get { return _appPayer; } }
		public bool ok_payer { get { return _okPayer; } }

		public Signal updated
		{
			get
			{
				if (_updatedSgn == null)
				{
					_updatedSgn = new Signal();
				}
				return _updatedSgn;
			}
		}

		public void setInfo(AdditionalInfo info)
		{
			_isDefault = info == null;
			if (info != null)
			{
				_appPayer = info.app_payer;
				_okPayer = info.ok_payer;
			}
			_hasInfo = true;
			if (_updatedSgn != null) _updatedSgn.dispatch();
		}
	}
}
