/*
 * Runs the first tutorial for level 0 as four steps in a fixed order: repair the order desk,
 * harvest wheat, seed the emptied plant, then perform the first order and collect its award. Each
 * step first checks its own state, such as a waiting order, wheat in the store or the presence of
 * an object, and exits early, so a restarted tutorial skips work already done. Each step calls
 * initHero before moving defaultHero. The last step leaves destroyHero false. StartCondition and
 * SkipCondition depend only on the level values.
 */
namespace Brirerix.script{
	using UnityEngine;
	using System.Collections;
	using System.Collections.Generic;
	using Mivotix.Di;
	using DG.Tweening;
	using Brirerix.comps;
	using Brirerix.objects;
	using Brirerix.locations;
	using Brirerix.modules.resource;
	using Brirerix.utils;
	using Brirerix.model.provider;
	using Brirerix.model.proxy;
	using Brirerix.model.orders;
	using Brirerix.objects.brirerixObject.view;
	using Brirerix.items;
	using Brirerix.script.v2;
	using Brirerix.script.scenario;
	using Brirerix.script.scenario.common;
	
	public class TutorialLevel0: TutorialAbstract
	{
		[Inject]
		public MainBubbleFct MainBubbleFct;
		[Inject]
		public ResourceProxy ResourceProxy;
		[Inject]
		public OrdersProxy OrdersProxy;
		
		private readonly int _heroObjId;
		private readonly int _orderObjId;
		private readonly int _wheatObjId;
		private readonly int _emptyPlantObjId;
		private readonly int _wheatElementId;
		/// <summary>
		/// One requirement: four units of element 20, handed to PerformOrder in OrderWheat.
		/// </summary>
		private readonly List<ItemPoint> _firstOrderNeeds;
		private readonly int _orderHeroId;

		public TutorialLevel0()
		{
			_heroObjId = 817;
			_orderObjId = 5013;
			_wheatObjId = 104;
			_emptyPlantObjId = 3;
			_wheatElementId = 20;
			_firstOrderNeeds = new List<ItemPoint>{ItemPoint.factoryMethod(0, _wheatElementId, 4)};
			_orderHeroId = 2;
		}

		override protected IEnumerator execute()
		{
			yield return step(RepairOrderDesk());
			yield return step(CollectWheat0());
			yield return step(SeedWheat0());
			yield return step(OrderWheat());
		}
		
		private IEnumerator RepairOrderDesk()
		{
			// An order already in WAIT_PERFORM means the desk was handled earlier, so the greeting
			// and desk intro are skipped.
			if(OrdersProxy.GetOrderInState(OrderState.WAIT_PERFORM) != null)
				yield break;
			
			var orderDesk = LocationModule.Current.GetMediatorById(_orderObjId);
			if(orderDesk == null)
				yield break;
			
			if(Settings.UseTutorialAutoStop)
				yield return AutoRestart("TutorialLevel0.RepairOrderDesk.0");
			
			// This step spawns the hero at Const.PersonSpawnCell and brings it in with ToBridgeIn;
			// the later steps spawn it beside their target instead.
			initHero(_heroObjId, Const.PersonSpawnCell);
			
			yield return b.Build(ObjectMoveSeqFacade.ToBridgeIn(defaultHero));
			b.BuildAndRun(new PObjAnim(defaultHero, "attention"));
			
			if(Settings.UseTutorialAutoStop)
				yield return AutoRestart("TutorialLevel0.RepairOrderDesk.1");
			
			yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.HelloData(defaultHero)));
			yield return b.Build(new PObjAnim(defaultHero, "great"));
			
			yield return b.Build(ObjectMoveFacade.RunToObject(defaultHero, orderDesk, 6, 1));
			yield return b.Build(new PFocus(orderDesk.ObjectModel, true));
			
			if(Settings.UseTutorialAutoStop)
				yield return AutoRestart("TutorialLevel0.RepairOrderDesk.2");
			
			yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.FirstOrderStart(orderDesk)));
			// Switches the desk to the Bubble1 UI mode and waits for that to finish before the
			// hero reacts.
			yield return b.Build(new OrderDeskToBubbleMode(orderDesk, OrdersUIMode.Bubble1));
			yield return b.Build(new PObjAnim(defaultHero, "great"));
			
			if(Settings.UseTutorialAutoStop)
				yield return AutoRestart("TutorialLevel0.RepairOrderDesk.3");
		}
		
		private IEnumerator CollectWheat0()
		{
			// The threshold of 4 matches the quantity in _firstOrderNeeds, so holding enough wheat
			// or already having a waiting order skips the harvest.
			if(
				ResourceProxy.RealStore.GetCount(_wheatElementId) >= 4 ||
				OrdersProxy.GetOrderInState(OrderState.WAIT_PERFORM) != null
			)
				yield break;
				
			if(Settings.UseTutorialAutoStop)
				yield return AutoRestart("TutorialLevel0.CollectWheat0.0");
			
			var wheat = LocationModule.Current.GetMediatorById(_wheatObjId);
			if (wheat == null)
				yield break;
				
			if(Settings.UseTutorialAutoStop)
				yield return AutoRestart("TutorialLevel0.CollectWheat0.1");
				
			// Uses the same arguments, 0 and -4, that RunToObject gets on the next line.
			initHero(_heroObjId, wheat, 0, -4);
			
			yield return b.Build(ObjectMoveFacade.RunToObject(defaultHero, wheat, 0, -4, true, "walk2"));
			yield return b.Build(new PFocus(wheat.ObjectModel, true));
			
			if(Settings.UseTutorialAutoStop)
				yield return AutoRestart("TutorialLevel0.CollectWheat0.2");
			yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.FirstWheatHarvest(wheat)));
			// Waits while the wheat object keeps being harvested, as long as it exists, passing
			// the empty plant id as well.
			yield return b.Build(new CollectPlantWhilePlantExist(_wheatObjId, _emptyPlantObjId));
			yield return b.Build(new PObjAnim(defaultHero, "great"));
			
			if(Settings.UseTutorialAutoStop)
				yield return AutoRestart("TutorialLevel0.CollectWheat0.3");
		}
		
		private IEnumerator SeedWheat0()
		{
			
			// No store or order check here; the step runs whenever the empty plant object is
			// present.
			var plant = LocationModule.Current.GetMediatorById(_emptyPlantObjId);
			if (plant == null)
				yield break;
				
			if(Settings.UseTutorialAutoStop)
				yield return AutoRestart("TutorialLevel0.SeedWheat0.0");
			
			initHero(_heroObjId, plant, 0, -4);
			
			yield return b.Build(ObjectMoveFacade.RunToObject(defaultHero, plant, 0, -4));
			yield return b.Build(new PFocus(plant.ObjectModel, true));
			
			if(Settings.UseTutorialAutoStop)
				yield return AutoRestart("TutorialLevel0.SeedWheat0.1");
			
			yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.FirstWheatSeed(plant)));
			// The ids are in reverse order from CollectPlantWhilePlantExist: the empty plant id
			// comes first, then the wheat object id and the wheat element.
			yield return b.Build(new SeedPlantWhilePlantExist(_emptyPlantObjId, _wheatObjId, _wheatElementId));
			
			if(Settings.UseTutorialAutoStop)
				yield return AutoRestart("TutorialLevel0.SeedWheat0.2");
			b.BuildAndRun(new PObjAnim(defaultHero, "great"));
			yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.FirstWheatSeedComplete(defaultHero)));
			
			if(Settings.UseTutorialAutoStop)
				yield return AutoRestart("TutorialLevel0.SeedWheat0.3");
		}
		
		private IEnumerator OrderWheat()
		{
			// The cast yields null for a mediator that is not an OrdersMediator, which also ends
			// the step.
			var orderDesk = LocationModule.Current.GetMediatorById(_orderObjId) as OrdersMediator;
			if (orderDesk == null)
				yield break;
				
			// Stays true through the perform and award actions and is cleared only once
			// CollectOrderAward has finished.
			orderDesk.TutorialMode = true;
			
			if(Settings.UseTutorialAutoStop)
				yield return AutoRestart("TutorialLevel0.OrderWheat.0");
			
			initHero(_heroObjId, orderDesk, 3, 4);
			
			yield return b.Build(ObjectMoveFacade.RunToObject(defaultHero, orderDesk, 3, 4, true, "walk2"));
			yield return b.Build(new PFocus(orderDesk.ObjectModel, true));
			
			if(Settings.UseTutorialAutoStop)
				yield return AutoRestart("TutorialLevel0.OrderWheat.1");
			// When an order is already waiting to be performed, the perform bubble and
			// PerformOrder are skipped and the flow goes straight to the completion bubble and
			// award.
			if(OrdersProxy.GetOrderInState(OrderState.WAIT_PERFORM) == null)
			{
				yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.FirstOrderPerform(orderDesk)));
				
				yield return b.Build(new PerformOrder(orderDesk, _firstOrderNeeds, _orderHeroId));
				
				b.BuildAndRun(new PObjAnim(defaultHero, "great"));
			}
			
			if(Settings.UseTutorialAutoStop)
				yield return AutoRestart("TutorialLevel0.OrderWheat.2");
			
			yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.FirstOrderComplete(orderDesk)));
			yield return b.Build(new CollectOrderAward(orderDesk));
			
			orderDesk.TutorialMode = false;
			
			if(Settings.UseTutorialAutoStop)
				yield return AutoRestart("TutorialLevel0.OrderWheat.3");
			
			yield return b.Build(new PObjAnim(defaultHero, "great"));
			
			// Waits for LEVEL_UP_INITIATED only while level 1 is not yet initiated, so the
			// tutorial finishes after the level change.
			if(!LevelsProxy.IsLevelInitiated(1))
				yield return b.Build(new PSgnListener<int>(){Sgn = SignalMng.LEVEL_UP_INITIATED});
			
			// Set only after every action of the last step, so an early exit from any step leaves
			// destroyHero at its earlier value.
			destroyHero = false;
			
			if(Settings.UseTutorialAutoStop)
				yield return AutoRestart("TutorialLevel0.OrderWheat.4");
		}
		
		public override string Key {get{return "Level0";}}
		
		/// <summary>
		/// Skipped once either Level or WaitingLevel is above 0; StartCondition requires both to
		/// equal 0.
		/// </summary>
		public override bool SkipCondition {get{ return LevelsProxy.Level > 0 || LevelsProxy.WaitingLevel > 0; }}
		
		public override bool StartCondition{
			get{
				return LevelsProxy.Level == 0 && LevelsProxy.WaitingLevel == 0;
			}
		}
		
		public override AsyncProccess StartEvent { get{ return null; } }
	}
}
