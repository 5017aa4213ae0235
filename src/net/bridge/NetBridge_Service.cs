/*
 * Client-side bridge for service requests, most of which take a service key as their first
 * argument. Each method builds one SR_S request object and sends it in one of three ways. Calls
 * that await a reply go through the base _serviceRequest and return either COMPLETE, a promise
 * typed with the reply's values, or COMPLETE_BASE, which only signals completion. Calls that need
 * no reply go through _serviceSend. ChangeSaveFlag is the only method that uses the plain _send
 * path. AddItems is the only method that splits its input, sending batches of at most 100 items.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.net.sock;
using Brirerix.net.sock.requests;
using org.osflash.signals;

using Brirerix.model.proxy.recipes;
using Brirerix.net.sock.requests.service_request;
using Brirerix.model.deploy;
using Brirerix.items;
using Brirerix.model.account;
using Brirerix.locations;
using Brirerix.service.graphs;
namespace Brirerix.net.bridge
{
    public class NetBridge_Service : NetBridge_Base, INetBridge_Service
    {
        public NetBridge_Service() : base() { }

        /// <summary>
        /// Builds its request with null as the key, unlike the other calls, which forward a
        /// caller-supplied serviceKey.
        /// </summary>
        public Promise<string> GetKey()
        {
            return _serviceRequest<SR_S0_GetKey>(new SR_S0_GetKey(null)).COMPLETE;
        }

        public Promise<bool> SaveGame(string serviceKey, string saveKey)
        {
            return _serviceRequest<SR_S10_SaveGame>(new SR_S10_SaveGame(serviceKey, saveKey)).COMPLETE;
        }

		/// <summary>
		/// Resolves with a string and an int taken from the same reply.
		/// </summary>
		public Promise<string, int> GetStackLog(string serviceKey, string stack_key)
        {
            return _serviceRequest<SR_S11_GetStackLog>(new SR_S11_GetStackLog(serviceKey, stack_key)).COMPLETE;
        }

		public Promise<List<IntPoint>> GetMarketStack(string serviceKey)
        {
            return _serviceRequest<SR_S12_GetMarketStack>(new SR_S12_GetMarketStack(serviceKey)).COMPLETE;
        }

        /// <summary>
        /// The quest uid and target state are passed through unchanged, and the promise resolves
        /// with two ints from the reply.
        /// </summary>
        public Promise<int, int> QuestChangeState(string serviceKey, int questUid, int state)
        {
            return _serviceRequest<SR_S13_QuestChangeState>(new SR_S13_QuestChangeState(serviceKey, questUid, state)).COMPLETE;
        }

        public Promise<int> QuestGet(string serviceKey, int questUid)
        {
            return _serviceRequest<SR_S14_QuestGet>(new SR_S14_QuestGet(serviceKey, questUid)).COMPLETE;
        }      
         /// <summary>
         /// Returns COMPLETE_BASE, so callers learn only that the request finished, not any value
         /// from the reply.
         /// </summary>
         public Promise QuestDelete(string serviceKey, int questUid)
        {
            return _serviceRequest<SR_S15_QuestDelete>(new SR_S15_QuestDelete(serviceKey, questUid)).COMPLETE_BASE;
        }  
         public Promise SkipTask(string serviceKey, int questUid, int task)
        {
            return _serviceRequest<SR_S17_SkipTask>(new SR_S17_SkipTask(serviceKey, questUid, task)).COMPLETE_BASE;
        } 
        /// <summary>
        /// Resolves with three ints and a bool from the reply. Their meaning is set by
        /// SR_S18_ProgressTask.
        /// </summary>
        public Promise<int, int, int, bool> ProgressTask(string serviceKey, int questUid, int task, int progress)
        {
            return _serviceRequest<SR_S18_ProgressTask>(new SR_S18_ProgressTask(serviceKey, questUid, task, progress)).COMPLETE;
        }    
        /// <summary>
        /// The whole quest list goes out in one request, with no batching of the kind AddItems
        /// does.
        /// </summary>
        public Promise RemoveQuests(string serviceKey, List<int> quests)
        {
            return _serviceRequest<SR_S19_RemoveQuests>(new SR_S19_RemoveQuests(serviceKey, quests)).COMPLETE_BASE;
        }    

        public Promise SetLabelHelper(string serviceKey, int labelId, int gid)
        {
            return _serviceRequest<SR_S16_SetLabelHelper>(new SR_S16_SetLabelHelper(serviceKey, labelId, gid)).COMPLETE_BASE;
        }
        
        /// <summary>
        /// Like RemoveQuests, sends the full list in a single request and exposes only completion.
        /// </summary>
        public Promise AddQuests(string serviceKey, List<int> quests)
        {
            return _serviceRequest<SR_S20_AddQuests>(new SR_S20_AddQuests(serviceKey, quests)).COMPLETE_BASE;
        }    

        public Promise QuestAnons(string serviceKey, int questUid)
        {
            return _serviceRequest<SR_S21_QuestAnons>(new SR_S21_QuestAnons(serviceKey, questUid)).COMPLETE_BASE;
        }    

        /// <summary>
        /// Resolves with a string built from dropId and iterations on the receiving side; both are
        /// passed through as given.
        /// </summary>
        public Promise<string> GetCardStack(string serviceKey, int dropId, int iterations)
        {
            return _serviceRequest<SR_S22_GetCardStack>(new SR_S22_GetCardStack(serviceKey, dropId, iterations)).COMPLETE;
        }   

        public Promise<List<GraphServiceInfo>> TestActionGraph(string serviceKey, List<string> graphs)
        {
            return _serviceRequest<SR_S23_TestActionGraph>(new SR_S23_TestActionGraph(serviceKey, graphs)).COMPLETE;
        }

        public Promise GetAction(string serviceKey, int uid)
        {
            return _serviceRequest<SR_S24_GetAction>(new SR_S24_GetAction(serviceKey, uid)).COMPLETE_BASE;
        }

        public Promise<string> GetOrderLog(string serviceKey)
        {
            return _serviceRequest<SR_S25_GetOrderLog>(new SR_S25_GetOrderLog(serviceKey)).COMPLETE;
        }    

        public Promise ServicePay(string serviceKey, int goodUid)
        {
            return _serviceRequest<SR_S26_ServicePay>(new SR_S26_ServicePay(serviceKey, goodUid)).COMPLETE_BASE;
        }               

        public Promise<int> GetPotentialLevel(string serviceKey, string storageKey)
        {
            return _serviceRequest<SR_S27_GetPotentialLevel>(new SR_S27_GetPotentialLevel(serviceKey, storageKey)).COMPLETE;
        }     
        /// <summary>
        /// The ByteArray is handed back undecoded, so parsing it is left to the caller.
        /// </summary>
        public Promise<ByteArray> DropStorageGetSteps(string serviceKey, string storageKey)
        {
            return _serviceRequest<SR_S28_DropStorage_GetSteps>(new SR_S28_DropStorage_GetSteps(serviceKey, storageKey)).COMPLETE;
        }
        public Promise<ByteArray> DropStorageGetStacks(string serviceKey, string storageKey)
        {
            return _serviceRequest<SR_S29_DropStorage_GetStacks>(new SR_S29_DropStorage_GetStacks(serviceKey, storageKey)).COMPLETE;
        }
        public Promise<ItemPoint> DropStorageGetItem(string serviceKey, string storageKey)
        {
            return _serviceRequest<SR_S30_DropStorage_GetItem>(new SR_S30_DropStorage_GetItem(serviceKey, storageKey)).COMPLETE;
        }
        /// <summary>
        /// Resolves with a string, an int and a list of items, in the order the request type
        /// dispatches them.
        /// </summary>
        public Promise<string, int, List<ItemPoint>> TrashGetZone(string serviceKey, string storageKey)
        {
            return _serviceRequest<SR_S31_TrashGetZone>(new SR_S31_TrashGetZone(serviceKey, storageKey)).COMPLETE;
        }
        public Promise<ByteArray> TrashGetSteps(string serviceKey, string storageKey)
        {
            return _serviceRequest<SR_S32_DropTrash_GetSteps>(new SR_S32_DropTrash_GetSteps(serviceKey, storageKey)).COMPLETE;
        }
        public Promise<ByteArray> TrashGetStacks(string serviceKey, string storageKey)
        {
            return _serviceRequest<SR_S33_DropTrash_GetStacks>(new SR_S33_DropTrash_GetStacks(serviceKey, storageKey)).COMPLETE;
        }
        public Promise<ItemPoint> TrashGetItem(string serviceKey, string storageKey)
        {
            return _serviceRequest<SR_S34_DropTrash_GetItem>(new SR_S34_DropTrash_GetItem(serviceKey, storageKey)).COMPLETE;
        }
        public Promise<bool> ClanHelpRequest(string serviceKey)
        {
            return _serviceRequest<SR_S35_ClanHelpRequest>(new SR_S35_ClanHelpRequest(serviceKey)).COMPLETE;
        }   
        public Promise ClanHeartsCalculate(string serviceKey)
        {
            return _serviceRequest<SR_S36_ClanHeartsCalculate>(new SR_S36_ClanHeartsCalculate(serviceKey)).COMPLETE_BASE;
        }
        public Promise ClanHelpRequestSkip(string serviceKey)
        {
            return _serviceRequest<SR_S37_ClanHelpRequestSkip>(new SR_S37_ClanHelpRequestSkip(serviceKey)).COMPLETE_BASE;
        }
        /// <summary>
        /// Uses SR_41_Kill, a request type without the S prefix, but still goes through
        /// _serviceRequest and returns only completion.
        /// </summary>
        public Promise Kill(string serviceKey)
        {
            return _serviceRequest<SR_41_Kill>(new SR_41_Kill(serviceKey)).COMPLETE_BASE;
        }
        /// <summary>
        /// Forwards the social id, uid and invite id as given and resolves with an int from the
        /// reply.
        /// </summary>
        public Promise<int> SendInvite(string serviceKey, int socialId, string uid, int inviteId)
        {
            return _serviceRequest<SR_S38_SendInvite>(new SR_S38_SendInvite(serviceKey, socialId, uid, inviteId)).COMPLETE;
        }

        /// <summary>
        /// Returns no promise, so the caller cannot observe any reply to the quest completion.
        /// </summary>
        public void QuestComplete(string serviceKey, int questUid)
        {
            _serviceSend(new SR_S42_QuestComplete(serviceKey, questUid));
        }
        /// <summary>
        /// Sends all drops in one request without the 100-entry split used by AddItems, and
        /// resolves with a list of items.
        /// </summary>
        public Promise<List<ItemPoint>> AddDrops(string serviceKey, List<ItemPoint> drops)
        {
            return _serviceRequest<SR_S9_AddDrops>(new SR_S9_AddDrops(serviceKey, drops)).COMPLETE;
        }
        public Promise<int, List<ItemPoint>> ActRes(string serviceKey)
        {
            return _serviceRequest<SR_S3_ActRes>(new SR_S3_ActRes(serviceKey)).COMPLETE;
        }
        /// <summary>
        /// Also sent without an awaited reply, and the time value is passed through unchanged.
        /// </summary>
        public void ToFuture(string serviceKey, int time)
        {
            _serviceSend(new SR_S1_ToFuture(serviceKey, time));
        }

        /// <summary>
        /// Sends items in consecutive batches of up to 100, one SR_S2_AddItems per batch. For
        /// example, 250 items become ranges 0–99, 100–199 and 200–249, with counts 100, 100 and 50.
        /// An empty list sends nothing, and a null list throws on items.Count.
        /// </summary>
        public void AddItems(string serviceKey, List<ItemPoint> items)
        {
            int i = 0;
            while (i< items.Count)
            {
                int count = 100;
                // Shrinks the last batch to what remains. Without this, GetRange would throw for
                // reading past the end of the list.
                if ((i + count) > items.Count)
                {
                    count = items.Count - i;
                }
                // GetRange returns a new list, so each request holds its own slice rather than a
                // view of items.
                List<ItemPoint> ii = items.GetRange(i, count);
                _serviceSend(new SR_S2_AddItems(serviceKey, ii));
                // Advancing by count instead of a fixed 100 makes i land exactly on items.Count,
                // which ends the loop.
                i = i + count;
            }
        }


        /// <summary>
        /// The tree list is sent whole in one request, whatever its length.
        /// </summary>
        public void TreesToComplete(string serviceKey, List<int> trees)
        {
            _serviceSend(new SR_S5_TreesToComplete(serviceKey, trees));
        }
        public void AllTreesToComplete(string serviceKey)
        {
            _serviceSend(new SR_S6_AllTreesToComplete(serviceKey));
        }
        public void TreeToCurrent(string serviceKey, int tree)
        {
            _serviceSend(new SR_S7_TreeToCurrent(serviceKey, tree));
        }
          public void ChangeSaveFlag(string serviceKey, bool flag)
        {
             _send(new SR_S8_ChangeSaveFlag(serviceKey, flag));
        }



    }
}
