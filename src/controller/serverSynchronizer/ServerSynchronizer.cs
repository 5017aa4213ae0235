/*
 * Hands out server-check callbacks. Each public method takes a pooled handler of one Synch type,
 * stores the expected client-side values through Init and returns the handler's Synch method as a
 * delegate. The caller invokes that delegate with the server's answer. The handler then compares
 * the values, logs mismatches and signals completion, which puts it back in _store under its type
 * for reuse. A new handler is created only when the pool for its type is empty.
 */
using System;
using System.Collections.Generic;
using Brirerix.items;
using Mivotix.Di;

namespace Brirerix.controller.serverSynchronizer {
	public class ServerSynchronizer {
		[Inject]
		public IInjector Injector;

		/// <summary>
		/// Holds the free handlers for each concrete type; a type's list is empty while all of its
		/// handlers are handed out.
		/// </summary>
		private Dictionary<Type, List<SynchBase>> _store = new Dictionary<Type, List<SynchBase>>();
		
		/// <summary>
		/// A new handler is injected and subscribed to SynchComplete once, when it is created.
		/// Pooled handlers keep that subscription, so they return here after every Synch. Reuse
		/// takes the free handler at the front of the list.
		/// </summary>
		private T getSynchHandler<T>() where T : SynchBase {
			Type synchType = typeof(T);

			if (!_store.ContainsKey(synchType) || _store[synchType].Count <= 0) {
				T instance = ClassUtils.NewInstance(synchType) as T;
				Injector.InjectInto(instance);

				instance.SynchComplete.add(synchHandlerToPool);
				
				return instance;
			}
			
			List<SynchBase> values = _store[synchType];
			SynchBase result = values[0];
			values.RemoveAt(0);

			return result as T;
		}

		/// <summary>
		/// Keys by runtime type, which matches typeof(T) in getSynchHandler because each handler is
		/// created from that type.
		/// </summary>
		private void synchHandlerToPool(SynchBase handler) {
			Type handlerType = handler.GetType();
			
			if (!_store.ContainsKey(handlerType)) {
				_store[handlerType] = new List<SynchBase>();
			}

			_store[handlerType].Add(handler);
		}
		
		/// <summary>
		/// A handler stays out of the pool until its delegate is invoked, so a delegate that is
		/// never called keeps it out. After the call, the next Init overwrites its fields, so a
		/// later call of the same delegate would check against another request's values.
		/// </summary>
		public Action<List<ItemPoint>> OrderCollectAward(int slotId, List<ItemPoint> awards) {
			return getSynchHandler<SynchOrderCollect>()
				.Init(slotId, awards)
				.Synch;
		}
		
		public Action<int, int> OrderDecline(int slotId, int time, int skipId) {
			return getSynchHandler<SynchOrderDecline>()
				.Init(slotId, time, skipId)
				.Synch;
		}

		public Action<List<ItemPoint>, int> BuyItems(ItemPoint cost) {
			return getSynchHandler<SynchBuyItems>()
				.Init(cost)
				.Synch;
		}
		
		public Action<List<ItemPoint>> SynchSellItems(ItemPoint item, List<ItemPoint> costs) {
			return getSynchHandler<SynchSellItems>()
				.Init(item, costs)
				.Synch;
		}
		
		public Action<int> AnimalBuy(int animalUid) {
			return getSynchHandler<SynchAnimalBuy>()
				.Init(animalUid)
				.Synch;
		}
		
		public Action<List<ItemPoint>> AnimalHarvest(int animalId, List<ItemPoint> awards) {
			return getSynchHandler<SynchAnimalHarvest>()
				.Init(animalId, awards)
				.Synch;
		}
		
		public Action<int, int, int> AnimalFeed(int animalUid, int recipeUid, int timerUid) {
			return getSynchHandler<SynchAnimalFeed>()
				.Init(animalUid, recipeUid, timerUid)
				.Synch;
		}

		public Action<List<ItemPoint>> PlantHarvest(int plantId, List<ItemPoint> awards) {
			return getSynchHandler<SynchPlantHarvest>()
				.Init(plantId, awards)
				.Synch;
		}
		
		public Action<int, int> PlantStart(int plantId, int recipeUid, int timerUid) {
			return getSynchHandler<SynchPlantStart>()
				.Init(plantId, recipeUid, timerUid)
				.Synch;
		}
		
		public Action<int> RespObjStart(int respId, int timerUid) {
			return getSynchHandler<SynchRespObjStart>()
				.Init(respId, timerUid)
				.Synch;
		}

		public Action<List<ItemPoint>> RespObjHarvest(int respId, List<ItemPoint> awards) {
			return getSynchHandler<SynchRespObjHarvest>()
				.Init(respId, awards)
				.Synch;
		}
		
		public Action<List<ItemPoint>> TrashHarvest(int trashId, List<ItemPoint> awards) {
			return getSynchHandler<SynchTrashHarvest>()
				.Init(trashId, awards)
				.Synch;
		}
		
		public Action<bool, int, int> ModifyObject(bool isAccept, int uid, int id) {
			return getSynchHandler<SynchModifyObject>()
				.Init(isAccept, uid, id)
				.Synch;
		}
		
		public Action<int, int> AutoModifyObject(int uid, int id) {
			return getSynchHandler<SynchAutoModifyObject>()
				.Init(uid, id)
				.Synch;
		}
		
		public Action<int> SynchCraftStart(int objId, int timerUid) {
			return getSynchHandler<SynchCraftStart>()
				.Init(objId, timerUid)
				.Synch;
		}
		
		public Action<int, int> SynchCraftAssTask(int objId, int recipeId, int recipeUid) {
			return getSynchHandler<SynchCraftAddTask>()
				.Init(objId, recipeId, recipeUid)
				.Synch;
		}
		
		public Action<List<ItemPoint>> SynchCraftHarvest(int objId, List<ItemPoint> awards) {
			return getSynchHandler<SynchCraftHarvest>()
				.Init(objId, awards)
				.Synch;
		}
		/// <summary>
		/// The delegate's signature follows the handler's type arguments. Here it takes module id,
		/// slot index and a success flag, even though Init takes only the first two.
		/// </summary>
		public Action<int, int, bool> SynchBalancerSlotLoad(int moduleId, int slotIndex) {
			return getSynchHandler<SynchBalancerSlotLoad>()
				.Init(moduleId, slotIndex)
				.Synch;
		}

		public Action<bool> SynchAcademyUpgradeItem(int itemId) {
			return getSynchHandler<SynchAcademyUpgradeItem>()
				.Init(itemId)
				.Synch;
		}

		public Action<ItemPoint> SynchBoxForceCraft(int boxIndex, int boxId, ItemPoint cost) {
			return getSynchHandler<SynchBoxForceCraft>()
				.Init(boxIndex, boxId, cost)
				.Synch;
		}

		public Action<bool> SynchBoxStartCraft(int boxIndex, int boxId) {
			return getSynchHandler<SynchBoxStartCraft>()
				.Init(boxIndex, boxId)
				.Synch;
		}

		public Action<List<uint>> SynchShopBuyStructs(int goodId, List<uint> uids) {
			return getSynchHandler<SynchShopBuyStructs>()
				.Init(goodId, uids)
				.Synch;
		}

		public Action<List<uint>> SynchStructFromeStore(int objectId, List<uint> uids) {
			return getSynchHandler<SynchShopStructsFromStore>()
				.Init(objectId, uids)
				.Synch;
		}
	}
}
