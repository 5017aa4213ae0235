
/*
 * Defines a base invite handler with local and social subclasses, and InviteMng holding one
 * handler; every body here is empty.
 */
namespace Brirerix.social.invite
{
public class _InviteHandler_Base
{
	public _InviteHandler_Base()
	{
	}
}

public class _InviteHandler_Local :_InviteHandler_Base
{
    public _InviteHandler_Local(){}
}

public class _InviteHandler_Social : _InviteHandler_Base
{
    public _InviteHandler_Social(){}
}

public class InviteMng
{
	private _InviteHandler_Base _handler;
	public InviteMng()
	{
	}

	private void _updateHandler()
	{
	}

	
}
}
