/*
 * Holds one user's social profile, keyed by uid. setInfo fills it from UserSocialData, and
 * toDefault marks it as default. Both paths go through _infoAdded, which rebuilds the short
 * display name, sets hasInfo and fires updated. Getters substitute a default name, surname or
 * avatar when a field is null.
 */
using org.osflash.signals;
using Brirerix.modules.playerInfo.info;
using Glib.utils;
using Glib.social.data.user;
using Brirerix.confs.addrInfo;

namespace Brirerix.social.userInfo
{
public class SocialInfo : ISocialInfo_Adv,ISocialProp,ISocialInfo_Base
{
    /// <summary>
    /// This is the maximum length of the shortened display name kept in correct_name.
    /// </summary>
    private static int NAME_LENGTH = 10;
    public static string STANDART_NAME = "Player";
    public static string STANDART_SURNAME = " ";

	protected bool _hasInfo;
    protected bool _isDefault;
    protected Signal _updatedSgn;

	private string _uid;
	protected string _name;
	private string _correctName;
	protected string _surname;
	private string _bigAva;
	private string _midiAva;
	private string _smallAva;
	protected int _sex = -1;
	private int _birthday;
	private bool _isOnline;
	private float _lastOnline;
    protected CurrencyInfo _currency;

    public SocialInfo(string uid)
	{
		_uid = uid;
	}

	public virtual string uid
	{
		get {return _uid;}
	}

	public virtual string correct_name
    {
        get {return _correctName;}
    }

	public virtual string name
	{
		// Only null falls back to STANDART_NAME, so an empty first name is returned as an empty
		// string.
		get { return _name !=null ? _name:STANDART_NAME;}
	}

	public virtual string surname
	{
		get { return _surname !=null ? _surname:STANDART_SURNAME;}
	}

    public virtual string fullname
    {
        get {return name+" "+surname;}
    }

    public virtual string fullname2
    {
        get {return name+"\n"+surname;}
    }

	public virtual string big_ava
	{
		get { return _bigAva !=null? _bigAva:AssetKeys.GetDefaultAva("big");}
	}

	public virtual string midi_ava
	{
		get { return _midiAva !=null ? _midiAva:AssetKeys.GetDefaultAva("big");}
	}

	public virtual string small_ava
	{
		get { return _smallAva !=null ? _smallAva:AssetKeys.GetDefaultAva("big");}
	}

	public virtual bool isMan
	{	
		// Only sex value 1 counts as male; -1 means the value was never set, and the setter
		// ignores its value.
		get{return _sex == 1;}
		set{}
	}

	public virtual int birthday
	{
		get{return _birthday;}
	}

    public virtual float last_online
    {
        get {return _lastOnline;}
    }

	public virtual bool online
	{
		get{return _isOnline;}
	}

	public virtual bool hasInfo
	{
        get {return _hasInfo;}
	}

    public virtual bool isDefault
    {
        get {return _isDefault;}
    }
	
    /// <summary>
    /// The signal is created lazily, and _infoAdded dispatches only if it exists, so listeners must
    /// read updated before the data arrives.
    /// </summary>
    public virtual Signal updated
    {
        get
        {
            if(_updatedSgn == null)
            {
                _updatedSgn = new Signal();
            }
            return _updatedSgn;
        }
    }

    public virtual CurrencyInfo currency
    {
        get{return _currency;}
    }

	private void _updateUserName()
    {
        // Checks _name and uses it, so a null or empty _name falls back to STANDART_NAME before
        // the trims.
        string needName = !string.IsNullOrEmpty(_name) ? _name : STANDART_NAME; 
        _correctName = StringUtils.restrict(needName);
        _correctName = StringUtils.simpleTrim(needName);
        // A 14-character name keeps its first 10 characters.
        if(_correctName.Length>NAME_LENGTH) _correctName = _correctName.Substring(0,NAME_LENGTH);
        if(_correctName == null) _correctName = STANDART_NAME;
    }

	public virtual string getAvatar(string sizeType)
	{
		switch(sizeType)
		{
            case "midi": return midi_ava;
            case "big":   return big_ava;
            case "small":  return small_ava;
            // An unrecognised size falls back to the medium avatar.
            default: return midi_ava;
		}
	}

	public virtual void setInfo(UserSocialData userData)
	{
		// A null argument changes nothing and fires no signal, so hasInfo stays as it was.
		if (userData == null) return;
		
        _name = userData.firstName;
		_surname = userData.lastName;
		_bigAva = userData.photoBig;
		_midiAva = userData.photoMedium;
		_smallAva = userData.photoSmall;
        _sex = userData.sex;
        _birthday = userData.birthday;

        _currency = userData.currency;

        _isDefault = false;
        _infoAdded();
	}

    public virtual void toDefault()
    {
        // The existing fields are kept, so the name comes from earlier data or from STANDART_NAME.
        _isDefault = true;
        _infoAdded();
    }

	protected virtual void _infoAdded()
	{
        _updateUserName();
		_hasInfo=true;
        // Listeners are notified only after hasInfo is true, so the load commands' observers see
        // complete data.
        if(_updatedSgn!=null) _updatedSgn.dispatch();
	}
}
}
