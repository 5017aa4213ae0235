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
/// Asynchronous command that resolves ISocialInfo_Adv objects for a list of uids into socialInfo,
/// waiting on the updated signal of any entry without data. A null or empty list ends with
/// OUT_ERROR. Pending entries are tracked by uid in _tasks, and _loaded finishes the command when
/// the last one is removed. If every entry already has data, completion happens inside execute.
/// reset unsubscribes and drops the remaining observers.
/// </summary>
public class ComSocial_LoadInfo : AsyncCommand
{
	[Inject]
	public SocialManager socials;

	public List<string> uids;
	public Dictionary<string,ISocialInfo_Adv> socialInfo = new Dictionary<string, ISocialInfo_Adv>();

	private Dictionary<string,Observer> _tasks = new Dictionary<string, Observer>();

    public ComSocial_LoadInfo(){}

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
			ISocialInfo_Adv info = socials.getInfo(uid);
			if(!info.hasInfo)
			{
				is_one_in_process =true;
				// A uid listed twice maps to the same key, leaving one observer for it.
				_tasks[info.uid] = new Observer();
				_tasks[info.uid].info = info;
			}
			socialInfo[info.uid] = info;
		}
		if(is_one_in_process)
		{
			foreach(Observer observer in _tasks.Values)
			{
				observer.COMPLETE.addOnce(_loaded);
				observer.Handle();
			}
			return;
		}
		_execute_complete();
	}

	private void _loaded(ISocialInfo_Adv info)
	{
		_tasks.Remove(info.uid);
		// Returns early while other uids are still waiting.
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

	public virtual ISocialInfo_Adv getInfo(string uid)
	{
		return socialInfo.Get(uid);
	}

	#region Observer
	/// <summary>
	/// Wraps one info's updated signal into a Promise, and destroy detaches both sides.
	/// </summary>
	private class Observer
	{
		public Promise<ISocialInfo_Adv> COMPLETE = new Promise<ISocialInfo_Adv>();
		public ISocialInfo_Adv info;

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
