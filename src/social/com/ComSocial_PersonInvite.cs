/*
 * Invite command whose execute ends at once with OUT_ERROR. The accept and decline handlers finish
 * the command only while it is still in process: accept succeeds with an empty invites list, and
 * decline reports an error. The active-overlay handlers have empty bodies.
 */
using System.Collections.Generic;
using org.osflash.signals;
using Brirerix.modules.modificator.mainMod;
using Mivotix.Di;
using Brirerix.model.account;
using Glib;
using Glib.utils.commands;

namespace Brirerix.social.com
{
public class ComSocial_PersonInvite : AsyncCommand
{
	[Inject]
	public SocialManager social;

    [Inject]
    public IMainModMng mainMod;

	public Pid Pid;
	public string message;

    public List<Pid> invites;


    public ComSocial_PersonInvite(){}

    public override void execute()
    {
        base.execute();
        _execute_complete(OUT_ERROR);
    }

    #region active overlay
    private void _changeActive(bool isActive)
    {
    }

    private void _userIsActive()
    {
        
    }
    #endregion
    private void _declineComplete()
    {
        // This guard keeps a late callback from completing a command that has already finished.
        if(!in_proccess) return ;
        _execute_complete(OUT_ERROR);
    }

    private void _acceptComplete()
    {
        if(!in_proccess) return ;
        invites = new List<Pid>();
        _execute_complete();
    }

    public override void reset()
    {
        base.reset();
    }
}
}
