/*
 * Entry point for order actions: each method fetches a command from the injector, initializes it
 * with the slot or mediator, and runs it at once. OrderCollectAward, OrderPerform and OrdersInit
 * can finish later through callbacks, so a call returning does not mean the action has completed.
 */
using Brirerix.net.bridge;
using Brirerix.net;
using Mivotix.Di;
using UnityEngine;
using Brirerix.objects.brirerixObject.view;

namespace Brirerix.controller.orders {
	
	public class OrderCommands {
		[Inject]
		public IInjector injector;

		public void CollectAward(int slotId, BrirerixObjectMediator mediator) {
			injector.GetInstance<OrderCollectAward>().Init(slotId, mediator).execute();
		}

		public void SetHero(int slotId, int heroId) {
			injector.GetInstance<CmdOrderSetHero>().Init(slotId, heroId).execute();
		}

		public void Decline(int slotId) {
			injector.GetInstance<OrderDecline>().Init(slotId).execute();
		}

		public void Perform(int slotId) {
			injector.GetInstance<OrderPerform>().Init(slotId).execute();
		}

		public void SkipTime(int slotId, RectTransform dropPosition) {
			injector.GetInstance<OrderSkipTime>().Init(slotId, dropPosition).execute();
		}

		public void RequestNewOrder(int slotId) {
			injector.GetInstance<RequestNewOrder>().Init(slotId).execute();
		}

		public void HandleActivateSlot(int slotId) {
			injector.GetInstance<OrderSlotActivateHandle>().Init(slotId).execute();
		}

		public void InitModule() {
			// OrdersInit takes no Init step and completes asynchronously after the server's init
			// reply.
			injector.GetInstance<OrdersInit>().execute();
		}

		public void ActualTime(int slotId) {
			injector.GetInstance<OrderActualRespawnTime>().Init(slotId).execute();
		}

		public void OpenDesk(BrirerixObjectMediator mediator) {
			injector.GetInstance<CmdOrderOpenDesk>().Init(mediator).execute();
		}
	}
	
}
