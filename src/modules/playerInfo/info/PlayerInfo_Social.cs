/*
 * Name, surname, gender and avatar keys for one player. They are filled from a server buffer or
 * from a social-network info object, with fallbacks to a standard name, an empty surname and
 * default avatars. Both of those fills end by calling _updateUserName, which derives the short
 * display name, and then _infoAdded.
 */
using System;
using Brirerix.model.account;
using Brirerix.social.userInfo;

namespace Brirerix.modules.playerInfo.info
{
	public class PlayerInfo_Social : PlayerInfo_Base, ISocialProp
	{
		private static int NAME_LENGTH = 10;

		public static string STANDART_NAME = "Player";
		public static string STANDART_SURNAME = string.Empty;

		private Pid _pid;

		#region Integration

		private string _correctName;
		private string _name;
		private string _surname;

		private string _smallAva;
		private string _midiAva;
		private string _bigAva;

		private bool _isMan;

		#endregion


		public PlayerInfo_Social(int gid) : base(gid)
		{

		}
		
		
		//--------------------------------------------------------------------------
		//  Get/Set
		//--------------------------------------------------------------------------

		public virtual string correct_name
		{
			get { return _correctName; }
		}

		public virtual Pid Pid
		{
			get { return _pid; }
		}

		public virtual string name
		{
			get { return _name == null ? STANDART_NAME : _name; }
		}

		public virtual string surname
		{
			get { return _surname == null ? STANDART_SURNAME : _surname; }
		}

		public virtual string fullname
		{
			// A space is inserted only when the surname is non-empty, so the defaults give just
			// Player.
			get { return name + ( !String.IsNullOrEmpty(surname) ? " " + surname : string.Empty ); }
		}

		public virtual string fullname2
		{
			// Same as fullname, but with a line break between name and surname.
			get { return name + ( !string.IsNullOrEmpty(surname) ? "\n" + surname : string.Empty ); }
		}

		public virtual string small_ava
		{
			// A null field falls back to the default avatar key for that size; toDefault stores
			// those same defaults.
			get { return _smallAva == null ? confs.addrInfo.AssetKeys.GetDefaultAva("small") : _smallAva; }
		}

		public virtual string midi_ava
		{
			get { return _midiAva == null ? confs.addrInfo.AssetKeys.GetDefaultAva("midi") : _midiAva; }
		}

		public virtual string big_ava
		{
			get { return _bigAva == null ? confs.addrInfo.AssetKeys.GetDefaultAva("big") : _bigAva; }
		}

		public virtual bool isMan
		{
			get { return _isMan; }
		}

		private void _updateUserName()
		{
			// A null or empty name is replaced by STANDART_NAME before restrict and simpleTrim
			// process it.
			var tmp = ( !string.IsNullOrEmpty(_name) ) ? _name : STANDART_NAME;

			_correctName = StringUtils.restrict(tmp);
			_correctName = StringUtils.simpleTrim(_correctName);

			// The name is cut to NAME_LENGTH; for example, 12 characters left after trimming
			// become the first 10.
			if ( _correctName.Length > NAME_LENGTH )
				_correctName = _correctName.Substring(0, NAME_LENGTH);

			if ( _correctName == null )
				_correctName = STANDART_NAME;
		}

		public virtual string getAvatar( string sizeType )
		{
			switch (sizeType)
			{
				case "midi": return midi_ava;
				case "big": return big_ava;
				case "small": return small_ava;

				// Any other size string, including null, gets the midi avatar.
				default: return midi_ava;
			}
		}

		public override void toDefault()
		{
			_name = STANDART_NAME;
			_surname = STANDART_SURNAME;
			_smallAva = confs.addrInfo.AssetKeys.GetDefaultAva("small");
			_midiAva = confs.addrInfo.AssetKeys.GetDefaultAva("midi");
			_bigAva = confs.addrInfo.AssetKeys.GetDefaultAva("big");
			
			// Set directly from the standard name, skipping the restrict, trim and length steps of
			// _updateUserName.
			_correctName = _name;
			
			base.toDefault();
		}

		public override void fromBuffer( ByteArray buffer )
		{
			// The field order must match the server buffer: Pid, name, surname, gender flag, then
			// the small, midi and big avatar strings.
			_pid = Pid.fromBuffer(buffer);

			_name = buffer.ReadString(true);
			_surname = buffer.ReadString(true);
			_isMan = buffer.ReadBoolean();

			_smallAva = buffer.ReadString(false);
			_midiAva = buffer.ReadString(false);
			_bigAva = buffer.ReadString(false);
			
			_updateUserName();

			_infoAdded();
		}

		//----------------------
		//	 ISocialProp
		//----------------------

		public virtual void fromSocialInfo( int socialNet, ISocialInfo_Adv info )
		{
			// A null info resets everything to defaults and returns without reaching the
			// _updateUserName and _infoAdded calls below.
			if ( info == null )
			{
				toDefault();

				return;
			}

			_pid = Pid.factoryMethod(socialNet, info.uid);

			_name = info.name;
			_surname = info.surname;
			_isMan = info.isMan;

			_smallAva = info.small_ava;
			_midiAva = info.midi_ava;
			_bigAva = info.big_ava;
			
			_updateUserName();

			_infoAdded();
		}
	}
}
