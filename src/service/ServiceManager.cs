/*
 * Runs debug commands against the server through srv, using a key requested in init only when
 * Settings.IsDebugUid is set. Until initComplete stores a non-null key, _isAccept is false and
 * most commands return at once. Item commands send the change to the server and also apply it
 * locally through ResourceCmds.Process. Server replies arrive through addOnce callbacks, and
 * _count links testDrop with its completion handler.
 */
using Brirerix.confs;
using Brirerix.confs.ratings;
using Brirerix.items;
using Brirerix.modules;
using Brirerix.modules.clan;
using Brirerix.modules.clan.data.helpRequest;
using Brirerix.modules.clan.dataProvider;
using Brirerix.modules.modificator.mainMod;
using Brirerix.modules.ratings;
using Brirerix.modules.resource;
using Brirerix.modules.storage.model;
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.service.res_act;
using Brirerix.userData;
using org.osflash.signals;
using System;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.service
{
public class ServiceManager
{
    /// <summary>
    /// Stays null until initComplete receives a non-null key from the server.
    /// </summary>
    private string _key;

	[Inject]
	public INetBridge_Service srv;

	[Inject]
	public INetBridge_Labels SrvLabels;

	[Inject]
	public IInjector injector;

	[Inject]
	public model.provider.IItemInfoProvider ItemInfoProvider;

	[Inject]
	public model.proxy.ResourceProxy resource;

	[Inject]
	public IResourceCmds ResourceCmds;

	[Inject]
	public model.proxy.LevelsProxy levelsProxy;

	[Inject]
	public controller.FlyMessageCmds FlyMessageCmds;

	[Inject]
	public IServerTime servertime;

	[Inject]
	public IMainModMng mainMod;

	[Inject]
	public RatingsMng ratings;

	[Inject]
	public ClansMng clans;

	[Inject]
	public UserProxy UserProxy;

	private int _count;

	public Signal<int> FUTURE_CHANGED = new Signal<int>();

    private ResActualMng _actRes=new ResActualMng();

    public ServiceManager()
    {
    }

    public string key
    {
        get{return _key;}
    }

    /// <summary>
    /// Requires both a non-empty key and the debug flag, so clearing Settings.IsDebugUid later also
    /// disables the commands.
    /// </summary>
    public virtual bool _isAccept
    {
        get{return !string.IsNullOrEmpty(_key) && Settings.IsDebugUid;}
    }

	public virtual void sendInvite(string uid)
    {
        if(!_isAccept) return ;
    }

	public void kill()
    {
        srv.Kill(key);
    }

	public virtual void clanSkipRequest()
    {
        if(!_isAccept) return ;
        if(clans.ModuleState != ModuleStates.Ready) return ;
        srv.ClanHelpRequestSkip(key).addOnce(_clanSkipRequest);
    }

    /// <summary>
    /// Clears the local help-request timestamp, then reloads the help-request provider for the
    /// current clan. If the provider's data validates, it also zeroes the timestamps of the user's
    /// requests at indexes 0 and 1.
    /// </summary>
    private void _clanSkipRequest()
    {
        clans.stateInfo.helpsInfo.requestTimestamp =0;
        ClanDataProvider_HelpRequests provider = injector.GetInstance<ClanDataProvider_HelpRequests>();
        provider.clanId = clans.stateInfo.clanId;
        provider.init();
        provider.play();
        if(provider.data_is_validated)
        {
            ClanHelpRequest_Base rf = provider.getRequestByGid(UserProxy.Gid,0);
            if(rf!=null) rf.timestamp = 0;
            ClanHelpRequest_Base rw = provider.getRequestByGid(UserProxy.Gid,1);
            if(rw!=null) rw.timestamp = 0;
        }
    }
	public virtual Promise service_pay(int goodUid)
    {
        if(!_isAccept) return null;
        return srv.ServicePay(key, goodUid);
    }

	public virtual void init()
    {
        if(!Settings.IsDebugUid) return ;
        // The helper is injected here so that its dependencies are already set when initComplete
        // calls start on it.
        injector.InjectInto(_actRes);
        srv.GetKey().addOnce(initComplete);
    }

	public virtual void clanHelpRequest()
    {
        if(!_isAccept) return ;
        srv.ClanHelpRequest(key);
    }

	public virtual void clanHeartsCalculate()
    {
        if(!_isAccept) return ;
        srv.ClanHeartsCalculate(key);
    }

	public virtual void setLabelHelper(string params__)
    {
        if(!_isAccept) return ;
        string[] p = params__.Split(',');
        int lid = int.Parse(p[0]);
        // The parameter reads "lid" or "lid,uid": for example, "7" gives lid 7 and uid 3031, and
        // "7,12" gives uid 12. A non-numeric part makes int.Parse throw.
        int uid = p.Length>1 ? int.Parse(p[1]) :3031; 
        srv.SetLabelHelper(key, lid, uid).addOnce(_setLabelHelperClb);
    }

    private void _setLabelHelperClb()
    {

    }

	public virtual void help(string params__)
    {
        if(!_isAccept) return ;
        string[] p = params__.Split(',');
        int lid = int.Parse(p[0]);
        int uid = p.Length>1 ? int.Parse(p[1]) :3031; 
        SrvLabels.Help(uid,lid);
    }

	public virtual void needMoney()
    {
        if(!_isAccept) return ;
        addItems("0/2/500000,0/1/50000",true);
    }

	public virtual void testDrop(string str)
    {
        if(!_isAccept) return ;
        string[] str_param = str.Split(' ');
        // The input is the item string and an optional repeat count, separated by a space, so "x
        // 3" sends three identical requests. The loading screen shows once and hides when the
        // third reply brings _count to 0.
        _count = str_param.Length>1?int.Parse(str_param[1]):1;
        List<ItemPoint> items = ItemUtils.fromStringToItems(str_param[0],2);
        mainMod.showLoading("service");
        for (int i=0,count1=_count;i<count1;++i)
        {
            srv.AddDrops(key,items).addOnce(_testDropComplete);
        }
    }

    private void _testDropComplete(List<ItemPoint> items)
    {
        ResourceCmds.Process(items, false, true);
        // Each reply counts down the requests sent by testDrop, and the loading screen is hidden
        // at zero.
        _count--;
        if(_count ==0) mainMod.hideLoading("service");
    }

	public virtual void print_socket_log()
    {
    }

	public virtual void getAction(string paymenyUid)
    {
        if(!_isAccept) return ;
        srv.GetAction(key,int.Parse(paymenyUid));
    }
    
	public virtual void testStack(string stack_keys)
    {
        if(!_isAccept) return ;
        string[] p = stack_keys.Split(',');
        foreach(string it in p)
        {
            srv.GetStackLog(key,it).addOnce(_testStackComplete);
        }
    }

    private void _testStackComplete(string stack_key,int count)
    {

    }

	public virtual void goAway(string params__)
    {
        if(!_isAccept) return;
        if(params__ == "for_the_emperor")
        {
        }
    }

	public virtual void removeAllBooster()
    {

    }

	public virtual void removeAllRatings()
    {
        if(!_isAccept) return ;

        List<ItemPoint> all = new List<ItemPoint>();
        foreach(RatingsInfo info in ItemInfoProvider.InfoStore.ratings.Values)
        {
            if(info == null) continue;
            // The held amount is negated, so adding it zeroes the stock: holding 40 gives an item
            // of -40.
            int count = -1 * resource.RealStore.GetCount(info.target_item);
            ItemPoint rating = info.target_item.cloneItem(count);
            if(rating != null)
            {
                all.Add(rating);
                List<ItemPoint> one = new List<ItemPoint>();
                one.Add(rating);
                // Each item goes to the server in its own AddItems call, while all of them are
                // collected for a single local Process call.
                srv.AddItems(key,one);
            }
        }
        ResourceCmds.Process(all, false, true);
    }

	public virtual void removeAll()
    {
        if(!_isAccept) return ;
        
        List<ItemPoint> all = new List<ItemPoint>();
        foreach(ElementInfo info in ItemInfoProvider.InfoStore.elements.Values)
        {
            if(info == null) continue;
            ItemPoint item = ItemUtils.element(info.Id);
            int count = resource.RealStore.GetCount(item);
            // Service items, rating items and anything the player does not hold are left alone.
            if(ResID.isService(item) || ratings.isRatingItem(item) || count <=0) continue;
            item.count -= count;
            all.Add(item);
            List<ItemPoint> one = new List<ItemPoint>();
            one.Add(item);
            srv.AddItems(key,one);
        }
        ResourceCmds.Process(all, false, true);
    }

	public virtual void giveAll(string params__=null)
    {
        if(!_isAccept) return ;
        int count=100;
        // Each element is given 100 by default, or the parsed parameter when one is passed.
        if(params__!=null) count = int.Parse(params__);
        List<ItemPoint> all = new List<ItemPoint>();
        foreach(ElementInfo info in ItemInfoProvider.InfoStore.elements.Values)
        {
            if(info == null) continue;
            ItemPoint item = ItemUtils.element(info.Id,count);
            if(ResID.isService(item) || ratings.isRatingItem(item)) continue;
            all.Add(item);
            List<ItemPoint> one = new List<ItemPoint>();
            one.Add(item);
            srv.AddItems(key,one);
        }
        ResourceCmds.Process(all, false, true);
    }

	public virtual void addItems(string param,bool userDrop=true)
    {
        if(!_isAccept) return ;
        addItems2(ItemUtils.fromStringToItems(param),userDrop);
    }

	public virtual void addItems2(List<ItemPoint> items,bool userDrop=true)
    {
        if(!_isAccept) return ;
        srv.AddItems(key,items);
        ResourceCmds.Process(items, false, true);
    }

	public virtual void levelUp()
    {
        if (!_isAccept || levelsProxy.IsLast(levelsProxy.WaitingLevel)) return;
        // Requests the XP needed to go from the current Xp to WaitingLevel + 1. Nothing happens
        // when the waiting level is already the last one.
        addItems("0/0/"+levelsProxy.DeltaXp(levelsProxy.Level,resource.RealStore.Xp,levelsProxy.WaitingLevel+1,0),false);
    }

	public virtual void create_item_access()
    {
        if(!_isAccept) return ;
        itemAccessCalc();
    }

	public virtual void itemAccessCalc()
    {
        List<ItemPoint> collection = new List<ItemPoint>();
        foreach(ElementInfo elem in ItemInfoProvider.InfoStore.elements.Values)
        {
            collection.Add(ItemUtils.element(elem.Id,1));
        }
    }

    private void initComplete(string serviceKey)
    {
        // A null key leaves the manager inactive, and the helper starts only once the key passes
        // _isAccept.
        if(serviceKey == null) return;
        _key = serviceKey;
        if(_isAccept)
        {
            _actRes.start();
        }
    }

	public virtual void testOrder(params object[] rest)
    {
        if(!_isAccept) return;
        srv.GetOrderLog(key).addOnce(_testOrder);
    }

    private void _testOrder(string log)
    {
    }

	public virtual void toFuture(int time,bool isFake=false)
    {
        if(!_isAccept) return;
        // With isFake set, only the local clock offset moves and nothing goes to the server. In
        // both cases DeltaTime grows by time, and listeners are told the size of the shift.
        if(!isFake) srv.ToFuture(key,time);
        servertime.DeltaTime += time;
        FUTURE_CHANGED.dispatch(time);
    }

    public void QuestComplete(int uid)
    {
        srv.QuestComplete(key,uid);
    }
}
}
