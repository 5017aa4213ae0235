using System.Collections.Generic;
using Glib.utils.commands;
using org.osflash.signals;
using Brirerix.social.userInfo;
using Glib;
using Glib.utils;
using Mivotix.Di;

namespace Brirerix.social.com
{
/// <summary>
/// Asynchronous command that gathers SocialInfo_Additional for each uid into socialInfo and
/// finishes once every entry that lacked data has fired its updated signal. A null or empty uid
/// list finishes with OUT_ERROR. Each pending entry is wrapped in an Observer keyed by uid, and
/// _loaded removes it when its data arrives. When nothing is pending, the command finishes
/// synchronously. reset detaches every remaining observer.
/// </summary>
public class ComSocial_LoadAdditionalInfo : AsyncCommand
{
	[Inject]
	public SocialManager socials;

	public List<string> uids;
	public Dictionary<string,SocialInfo_Additional> socialInfo = new Dictionary<string, SocialInfo_Additional>();

	private Dictionary<string,Observer> _tasks = new Dictionary<string, Observer>();

    public ComSocial_LoadAdditionalInfo(){}

	public override void execute()
	{
		base.execute();
		if(uids==null || uids.Count==0)
		{
			_execute_complete(OUT_ERROR);
			return;
		}
		bool is_one_in_process = false;
		foreach(string uid in uids)
		{
			SocialInfo_Additional info = socials.getAdditionalInfo(uid);
			if(!info.hasInfo)
			{
				is_one_in_process =true;
				// Repeated uids share one key, so each uid gets only one observer.
				_tasks[info.uid] = new Observer();
				_tasks[info.uid].info = info;
			}
			socialInfo[info.uid] = info;
		}
		if(is_one_in_process)
		{
			foreach(Observer observer in _tasks.Values)
			{
				// The listener is attached before Handle subscribes to updated, so a completion is
				// never dispatched with no listener.
				observer.COMPLETE.addOnce(_loaded);
				observer.Handle();
			}
			return;
		}
		_execute_complete();
	}

	private void _loaded(SocialInfo_Additional info)
	{
		_tasks.Remove(info.uid);
		// Finishes only when the last pending uid has reported.
		if(_tasks.Count>0) return;
		_execute_complete();
	}

    public override void reset()
    {
        base.reset();
        if(_tasks!=null)
        {
			foreach(Observer observer in _tasks.Values)
			{
				observer.destroy();
			}
            _tasks.Clear();
            _tasks = null;
        }
    }

	public virtual SocialInfo_Additional getInfo(string uid)
	{
		return socialInfo.Get(uid);
	}

	#region Observer
	/// <summary>
	/// Turns one info's updated signal into a one-shot promise that carries the info.
	/// </summary>
	private class Observer
	{
		public Promise<SocialInfo_Additional> COMPLETE = new Promise<SocialInfo_Additional>();
		public SocialInfo_Additional info;

		public Observer(){}

		public void Handle()
		{
			info.updated.addOnce(_updated);
		}

		private void _updated()
		{
			COMPLETE.dispatch(info);
		}

		public void destroy()
		{
			if(info != null)
			{
				info.updated.remove(_updated);	
			}
			COMPLETE.removeAll();
		}
	}
	#endregion

}
}
