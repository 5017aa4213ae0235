/*
 * Service bridge: GetKey promises a string, and every other member takes a service key string as
 * its first argument. Members that return a Promise deliver a reply, while void members send
 * without one.
 */
using Brirerix.items;
using Brirerix.net.bridge;
using Brirerix.service.graphs;
using System.Collections.Generic;

using org.osflash.signals;

namespace Brirerix.net.bridge 
{

	public interface INetBridge_Service : INetBridge
	{
		Promise<string> GetKey();
		
		/// <summary>
		/// SaveGame promises a bool; GetStackLog promises a string and an int for one stack key.
		/// </summary>
		Promise<bool> SaveGame( string serviceKey, string saveKey );
		Promise<string,int> GetStackLog( string serviceKey, string stack_key );

		
		Promise<List<IntPoint>> GetMarketStack(string serviceKey);


		/// <summary>
		/// Quest operations by quest uid; ProgressTask promises three ints and a bool, and
		/// QuestChangeState promises two ints.
		/// </summary>
		Promise<int,int> QuestChangeState(string serviceKey, int questUid, int state);
		Promise<int> QuestGet(string serviceKey, int questUid);
		Promise QuestDelete(string serviceKey, int questUid);
		Promise SkipTask(string serviceKey, int questUid, int task);
		Promise<int,int,int,bool> ProgressTask(string serviceKey, int questUid, int task, int progress);
		Promise RemoveQuests(string serviceKey, List<int> quests);
		Promise SetLabelHelper(string serviceKey, int labelId, int gid);
		Promise AddQuests(string serviceKey, List<int> quests);
		Promise QuestAnons(string serviceKey, int questUid);
		
		
		/// <summary>
		/// GetCardStack takes a drop id and an iteration count and promises a string;
		/// TestActionGraph takes graph names and promises a list of graph infos.
		/// </summary>
		Promise<string> GetCardStack( string serviceKey, int dropId, int iterations ); 
		Promise<List<GraphServiceInfo>> TestActionGraph( string serviceKey, List<string> graphs );
		
		
		Promise GetAction( string serviceKey, int uid );
		
		
		Promise<string> GetOrderLog( string serviceKey );
		Promise ServicePay( string serviceKey, int goodUid );
		Promise<int> GetPotentialLevel( string serviceKey, string storageKey );
		
		
		/// <summary>
		/// Drop storage and trash share the same steps, stacks and item calls, with steps and
		/// stacks returned as byte arrays; trash adds a zone query that yields a string, an int and
		/// items.
		/// </summary>
		Promise<ByteArray> DropStorageGetSteps( string serviceKey, string storageKey );
		Promise<ByteArray> DropStorageGetStacks( string serviceKey, string storageKey );
		Promise<ItemPoint> DropStorageGetItem( string serviceKey, string storageKey );
		
		Promise<string, int, List<ItemPoint>> TrashGetZone( string serviceKey, string storageKey );
		Promise<ByteArray> TrashGetSteps( string serviceKey, string storageKey );
		Promise<ByteArray> TrashGetStacks( string serviceKey, string storageKey );
		Promise<ItemPoint> TrashGetItem( string serviceKey, string storageKey );
		
		
		/// <summary>
		/// Clan help calls; only ClanHelpRequest promises a value, a bool.
		/// </summary>
		Promise<bool> ClanHelpRequest( string serviceKey );
		Promise ClanHeartsCalculate( string serviceKey );
		Promise ClanHelpRequestSkip( string serviceKey );
		
		
		Promise Kill( string serviceKey );
		Promise<int> SendInvite( string serviceKey, int socialId, string uid, int inviteId);
		
		/// <summary>
		/// QuestComplete returns nothing, unlike the promise-based quest calls above.
		/// </summary>
		void QuestComplete(string serviceKey, int questUid);


		/// <summary>
		/// AddDrops promises items and ActRes promises an int and items; ToFuture and AddItems
		/// return nothing.
		/// </summary>
		Promise<List<ItemPoint>> AddDrops( string serviceKey, List<ItemPoint> drops );
		Promise<int,List<ItemPoint>> ActRes( string serviceKey);
		void ToFuture(string serviceKey, int time);
		
		void AddItems( string serviceKey, List<ItemPoint> items );
		
		
		/// <summary>
		/// Tree state changes for a list of ids, for all trees, or for one tree, all returning
		/// nothing.
		/// </summary>
		void TreesToComplete(string serviceKey, List<int> trees);
		void AllTreesToComplete(string serviceKey);
		void TreeToCurrent(string serviceKey, int tree);
		
		void ChangeSaveFlag( string serviceKey, bool flag );
	}
}
