/*
 * Runs the level-one tutorial as coroutine steps. Each step walks a hero to a world object, shows
 * a speech bubble and waits for the player to act: repair a bakery, harvest and reseed wheat,
 * start a bread craft, skip it, collect the bread, then hand it to an order desk. execute chains
 * the steps through step() in a fixed order. Each step first checks store counts, the bakery's
 * craft state and whether an order is already Ready, and ends at once when its result already
 * exists. Object and element ids are set once in the constructor and shared by every step. When
 * Settings.UseTutorialAutoStop is on, named AutoRestart checkpoints are yielded between actions.
 */
using System.Collections;
using System.Collections.Generic;
using Brirerix.controller.serialCrafting;
using Brirerix.gui;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.plant;
using Brirerix.modules.resource;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.scenario.common;
using Brirerix.script.v2;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.script
{
	public class TutorialLevel1 : TutorialAbstract
	{
		[Inject] public MainBubbleFct MainBubbleFct;
		[Inject] public ResourceSignals ResourceSignals;
		[Inject] public SerialCraftSignals SerialCraftSignals;
		[Inject] public OrdersProxy OrdersProxy;
		[Inject] public ResourceProxy ResourceProxy;
		[Inject] public controller.plants.PlantCmds PlantCmds;

		/// <summary>
		/// World-object ids are resolved through LocationModule.Current and element ids are counted
		/// through ResourceProxy.RealStore. All are readonly and set only in the constructor.
		/// </summary>
		private readonly int _brokenBakeryId;
		private readonly int _heroObjId;
		private readonly int _orderObjId;
		private readonly int _bakeryId;
		private readonly int _wheatObjId;
		private readonly int _emptyPlantObjId;
		private readonly int _wheatElementId;
		private readonly int _breadElementId;
		/// <summary>
		/// Requirement list handed to PerformOrder in OrderBread: a single ItemPoint built from the
		/// bread element id with a count of 1.
		/// </summary>
		private readonly List<ItemPoint> _secondOrderNeeds;
		/// <summary>
		/// Passed to PerformOrder as its third argument. It is separate from _heroObjId, which
		/// every step uses for initHero.
		/// </summary>
		private readonly int _orderHeroId;

		public TutorialLevel1()
		{
			_brokenBakeryId = 5019;
			_orderObjId = 5013;
			_heroObjId = 817;
			_bakeryId = 6;
			_wheatObjId = 104;
			_emptyPlantObjId = 3;
			_wheatElementId = 20;
			_breadElementId = 38;
			_secondOrderNeeds = new List<ItemPoint>
			{
				new ItemPoint(0, _breadElementId, 1)
			};
			_orderHeroId = 9;
		}

		/// <summary>
		/// The order matters because each step relies on the previous one's outcome. For example,
		/// StartCraft needs at least 2 wheat in the store, which CollectWheat1 provides. OrderBread
		/// needs bread or a Ready order, which the craft steps produce.
		/// </summary>
		protected override IEnumerator execute()
		{
			yield return step(RepairBakery());
			yield return step(CollectWheat1());
			yield return step(SeedWheat1());
			yield return step(StartCraft());
			yield return step(SkipCraft());
			yield return step(CollectCraft());

			yield return step(OrderBread());
		}

		/// <summary>
		/// A null lookup for either the broken bakery or the order desk ends the whole step.
		/// Nothing is shown and execute moves on to CollectWheat1.
		/// </summary>
		private IEnumerator RepairBakery()
		{
			var brokenBakery = LocationModule.Current.GetMediatorById(_brokenBakeryId);
			if (brokenBakery == null)
			{
				yield break;
			}

			var orderDesk = LocationModule.Current.GetMediatorById(_orderObjId);
			if (orderDesk == null)
			{
				yield break;
			}

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".RepairBakery.0");
			}

			#endregion

			// Uses the same 3, 4 offsets as the RunToObject call below, so the hero is set up and
			// run relative to the order desk.
			initHero(_heroObjId, orderDesk, 3, 4);

			#region Прихватить 2-й заказ

			yield return b.Build(ObjectMoveFacade.RunToObject(defaultHero, orderDesk, 3, 4));
			yield return b.Build(new PFocus(orderDesk.ObjectModel));

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".RepairBakery.1");
			}

			#endregion

			yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.SecondOrderStart(defaultHero)));
			// Switches the desk to OrdersUIMode.Bubble2 only after the player has closed the
			// bubble above.
			yield return b.Build(new OrderDeskToBubbleMode(orderDesk, OrdersUIMode.Bubble2));

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".RepairBakery.2");
			}

			#endregion

			#endregion

			#region Починить пекарню

			yield return b.Build(ObjectMoveFacade.RunToObject(defaultHero, brokenBakery, -4, 1));
			yield return b.Build(new PFocus(brokenBakery.ObjectModel));

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".RepairBakery.3");
			}

			#endregion

			yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.RepairBakeryStart(brokenBakery)));
			// Waits until the broken bakery is replaced by object _bakeryId. Every later step
			// finds the bakery by that id, not by _brokenBakeryId.
			yield return b.Build(ObjectPickoutFacade.WaitReplace(brokenBakery, _bakeryId));

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".RepairBakery.4");
			}

			#endregion

			// BuildAndRun is not yielded, so the animation plays while the next bubble is already
			// open.
			b.BuildAndRun(new PObjAnim(defaultHero, "great"));
			yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.RepairBakeryFinish(defaultHero)));

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".RepairBakery.5");
			}

			#endregion

			#endregion
		}

		/// <summary>
		/// Three independent skip tests run first. Any one is enough: 4 or more wheat, 1 or more
		/// bread, or an order in the Ready state. For example, with 4 wheat in the store the step
		/// ends before any harvest.
		/// </summary>
		private IEnumerator CollectWheat1()
		{
			//если пшенице уже вырастили, а пекарне хлеб не сделали, то прыгаем
			if (ResourceProxy.RealStore.GetCount(_wheatElementId) >= 4)
			{
				yield break;
			}

			if (ResourceProxy.RealStore.GetCount(_breadElementId) >= 1)
			{
				yield break;
			}

			if (OrdersProxy.GetOrderInState(OrderStates.Ready) != null)
			{
				yield break;
			}

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".CollectWheat1.0");
			}

			#endregion

			var bakery = LocationModule.Current.GetMediatorById(_bakeryId);
			var bakeryObj = bakery?.ObjectModel as SerialCraftObjectModel;
			// The harvest is only taught while the bakery exists, is IDLE and holds no finished
			// product. Otherwise the step is passed over and the later craft steps take over.
			if (bakeryObj == null || bakeryObj.CraftState != CraftStates.IDLE || bakeryObj.HasProduct())
			{
				yield break;
			}

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".CollectWheat1.1");
			}

			#endregion

			var wheat = LocationModule.Current.GetMediatorById(_wheatObjId);
			if (wheat == null)
			{
				yield break;
			}

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".CollectWheat1.2");
			}

			#endregion

			// Calls PlantCmds.Skip on every wheat object that is a PlantObjectModel before the
			// hero walks over. Objects of other model types are left alone.
			var plants = LocationModule.Current.GetObjectsById(_wheatObjId);
			foreach (var plantObj in plants)
			{
				var plant = plantObj as PlantObjectModel;
				if (plant != null)
				{
					PlantCmds.Skip(plant);
				}
			}

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".CollectWheat1.3");
			}

			#endregion

			initHero(_heroObjId, wheat, 0, -4);

			yield return b.Build(ObjectMoveFacade.RunToObject(defaultHero, wheat, 0, -4));
			yield return b.Build(new PFocus(wheat.ObjectModel));

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".CollectWheat1.4");
			}

			#endregion

			yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.SecondWheatHarvest(wheat)));
			// Waits on the wheat plants by _wheatObjId, with _emptyPlantObjId as the second id.
			// SeedWheat1 then looks up that same empty-plant id.
			yield return b.Build(new CollectPlantWhilePlantExist(_wheatObjId, _emptyPlantObjId));
			yield return b.Build(new PObjAnim(defaultHero, "great"));

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".CollectWheat1.5");
			}

			#endregion
		}

		/// <summary>
		/// Has no store-count checks. It runs whenever an empty plot exists and no order is Ready.
		/// </summary>
		private IEnumerator SeedWheat1()
		{
			var plant = LocationModule.Current.GetMediatorById(_emptyPlantObjId);
			if (plant == null)
			{
				yield break;
			}

			if (OrdersProxy.GetOrderInState(OrderStates.Ready) != null)
			{
				yield break;
			}

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".SeedWheat1.0");
			}

			#endregion

			initHero(_heroObjId, plant, 0, -4);

			yield return b.Build(ObjectMoveFacade.RunToObject(defaultHero, plant, 0, -4));
			yield return b.Build(new PFocus(plant.ObjectModel));

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".SeedWheat1.1");
			}

			#endregion

			yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.SecondWheatSeed(defaultHero, plant)));
			// Waits on empty plots by _emptyPlantObjId, taking _wheatObjId as the plant to grow
			// and _wheatElementId as the element to sow.
			yield return b.Build(new SeedPlantWhilePlantExist(_emptyPlantObjId, _wheatObjId, _wheatElementId));
			yield return b.Build(new PObjAnim(defaultHero, "great"));

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".SeedWheat1.2");
			}

			#endregion
		}

		/// <summary>
		/// Runs only with no bread, at least 2 wheat and no Ready order. For example, with 1 wheat
		/// the step ends immediately.
		/// </summary>
		private IEnumerator StartCraft()
		{
			if (ResourceProxy.RealStore.GetCount(_breadElementId) >= 1)
			{
				yield break;
			}

			if (ResourceProxy.RealStore.GetCount(_wheatElementId) < 2)
			{
				yield break;
			}

			if (OrdersProxy.GetOrderInState(OrderStates.Ready) != null)
			{
				yield break;
			}

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".StartCraft.0");
			}

			#endregion

			var bakery = LocationModule.Current.GetMediatorById(_bakeryId);
			var model = bakery?.ObjectModel as SerialCraftObjectModel;
			// The bakery must be IDLE, have a free slot and hold no product. Otherwise a craft is
			// already running or finished, and SkipCraft or CollectCraft covers it.
			if (model == null || model.CraftState != CraftStates.IDLE || !model.HasFreeSlot || model.HasProduct())
			{
				yield break;
			}

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".StartCraft.1");
			}

			#endregion

			initHero(_heroObjId, bakery, -4, 1);

			yield return b.Build(ObjectMoveFacade.RunToObject(defaultHero, bakery, -4, 1));
			yield return b.Build(new PFocus(bakery.ObjectModel));

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".StartCraft.2");
			}

			#endregion

			yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.StartCraft(bakery)));
			// The step first waits for the player to open SerialCraftWindow on the bakery, then
			// for the UI root to report that window as really opened.
			yield return b.Build(ObjectPickoutFacade.WaitUiStartOpen(bakery, "SerialCraftWindow"));
			yield return b.Build(new PUIRootRealOpened("SerialCraftWindow"));

			// The free slot is read only after the window is open. A negative index means no slot
			// is free, and the step ends without waiting for a craft.
			var slotIndex = model.FirstFreeSlotIndex;
			if (slotIndex < 0) yield break;
			// Waits for a bread craft to start in exactly this slot of this bakery, matched by
			// model.Uid and slotIndex.
			yield return b.Build(UIPickoutFacade.WaitCraftStart(SerialCraftSignals, _breadElementId, model.Uid, slotIndex));

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".StartCraft.3");
			}

			#endregion
		}

		/// <summary>
		/// Runs only while there is no bread, no Ready order, and the bakery is in WORK with no
		/// product yet.
		/// </summary>
		private IEnumerator SkipCraft()
		{
			if (ResourceProxy.RealStore.GetCount(_breadElementId) >= 1)
			{
				yield break;
			}

			if (OrdersProxy.GetOrderInState(OrderStates.Ready) != null)
			{
				yield break;
			}

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".SkipCraft.0");
			}

			#endregion

			var bakery = LocationModule.Current.GetMediatorById(_bakeryId);
			var model = bakery?.ObjectModel as SerialCraftObjectModel;
			if (model == null || model.HasProduct() || model.CraftState != CraftStates.WORK)
			{
				yield break;
			}

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".StartCraft.1");
			}

			#endregion

			initHero(_heroObjId, bakery, -4, 1);

			yield return b.Build(ObjectMoveFacade.RunToObject(defaultHero, bakery, -4, 1));
			yield return b.Build(new PFocus(bakery.ObjectModel));

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".SkipCraft.2");
			}

			#endregion

			yield return b.Build(ObjectPickoutFacade.WaitUiStartOpen(bakery, "SerialCraftWindow"));
			yield return b.Build(new PUIRootRealOpened("SerialCraftWindow"));
			// Repeats the state check after the window opens, because the craft can finish during
			// the walk. With a product already present or the state no longer WORK, there is
			// nothing to skip, so the step ends and CollectCraft follows.
			if (model.HasProduct() || model.CraftState != CraftStates.WORK)
			{
				yield break;
			}

			yield return b.Build(UIPickoutFacade.WaitCraftSkip(SerialCraftSignals, model.Uid));

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".SkipCraft.3");
			}

			#endregion
		}

		/// <summary>
		/// Runs only when the bakery holds a finished product and the store still has no bread.
		/// </summary>
		private IEnumerator CollectCraft()
		{
			if (ResourceProxy.RealStore.GetCount(_breadElementId) >= 1)
			{
				yield break;
			}

			if (OrdersProxy.GetOrderInState(OrderStates.Ready) != null)
			{
				yield break;
			}

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".SkipCraft.0");
			}

			#endregion

			var bakery = LocationModule.Current.GetMediatorById(_bakeryId);
			var model = bakery?.ObjectModel as SerialCraftObjectModel;
			if (model == null || !model.HasProduct())
			{
				yield break;
			}

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".SkipCraft.1");
			}

			#endregion

			initHero(_heroObjId, bakery, -4, 1);

			yield return b.Build(ObjectMoveFacade.RunToObject(defaultHero, bakery, -4, 1));
			yield return b.Build(new PFocus(bakery.ObjectModel));

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".SkipCraft.2");
			}

			#endregion

			yield return b.Build(ObjectPickoutFacade.WaitUiStartOpen(bakery, "SerialCraftWindow"));
			yield return b.Build(new PUIRootRealOpened("SerialCraftWindow"));
			// Checks again after the window opens, since the product may already have been taken.
			// With no product, nothing is left to wait for.
			if (!model.HasProduct())
			{
				yield break;
			}

			// Waits for the bread collect signal first, then for the craft window to be closed
			// through its close button.
			yield return b.Build(UIPickoutFacade.WaitCraftCollect(ResourceSignals, _breadElementId));
			yield return b.Build(UIPickoutFacade.WaitUiClosed(UILinks.BTN_CLOSE_CRAFT, "SerialCraftWindow", "PickoutClickRightTop"));

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".SkipCraft.4");
			}

			#endregion
		}

		/// <summary>
		/// Runs when there is at least 1 bread or an order is already Ready. For example, with 0
		/// bread and a Ready order it still runs, but it skips the handover further down.
		/// </summary>
		private IEnumerator OrderBread()
		{
			if (ResourceProxy.RealStore.GetCount(_breadElementId) < 1 && OrdersProxy.GetOrderInState(OrderStates.Ready) == null)
			{
				yield break;
			}

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".OrderBread.0");
			}

			#endregion

			// The cast gives null both when the desk is missing and when its mediator is not an
			// OrdersMediator. Either case ends the step.
			var orderDesk = LocationModule.Current.GetMediatorById(_orderObjId) as OrdersMediator;
			if (orderDesk == null)
			{
				yield break;
			}


			// Stays true through the scripted handover and award, and is set back to false only
			// after CollectOrderAward finishes.
			orderDesk.TutorialMode = true;

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".OrderBread.1");
			}

			#endregion

			initHero(_heroObjId, orderDesk, 3, 4);

			yield return b.Build(ObjectMoveFacade.RunToObject(defaultHero, orderDesk, 3, 4, true, "walk2"));
			yield return b.Build(new PFocus(orderDesk.ObjectModel));

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".OrderBread.2");
			}

			#endregion

			// The bread is handed over only when no order is Ready yet. If one is already Ready,
			// the flow goes straight to the completion bubble and the award.
			if (OrdersProxy.GetOrderInState(OrderStates.Ready) == null)
			{
				yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.SecondOrderPerform(orderDesk)));
				yield return b.Build(new PerformOrder(orderDesk, _secondOrderNeeds, _orderHeroId));
				b.BuildAndRun(new PObjAnim(defaultHero, "great"));
			}

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".OrderBread.3");
			}

			#endregion

			yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.SecondOrderComplete(orderDesk)));
			yield return b.Build(new CollectOrderAward(orderDesk));
			orderDesk.TutorialMode = false;

			// When level 2 is not initiated yet, the step blocks until LEVEL_UP_INITIATED is
			// signalled before ending.
			if (!LevelsProxy.IsLevelInitiated(2))
			{
				yield return b.Build(new PSgnListener<int> { Sgn = SignalMng.LEVEL_UP_INITIATED });
			}

			// Cleared only at the very end of the last step. TutorialLevel2 initialises its hero
			// with the same object id.
			destroyHero = false;

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel1) + ".OrderBread.4");
			}

			#endregion
		}

		#region implemented abstract members of TutorialAbstract

		public override string Key
		{
			get { return "Level1"; }
		}

		/// <summary>
		/// True once either the current or the waiting level is above 1. For example, Level 1 with
		/// WaitingLevel 2 gives true, while StartCondition gives false.
		/// </summary>
		public override bool SkipCondition
		{
			get
			{
				return LevelsProxy.Level > 1 || LevelsProxy.WaitingLevel > 1;
			}
		}

		/// <summary>
		/// Requires exactly level 1 with no higher level pending. With Level 0 and WaitingLevel 0,
		/// neither this nor SkipCondition holds.
		/// </summary>
		public override bool StartCondition
		{
			get { return LevelsProxy.Level == 1 && LevelsProxy.WaitingLevel <= 1; }
		}

		public override AsyncProccess StartEvent
		{
			// Listens for LEVEL_UP and ignores the signal's int value. checkFunc evaluates
			// StartCondition again at the moment the signal arrives.
			get { return new PSgnListener<int> { Sgn = SignalMng.LEVEL_UP, checkFunc = s => StartCondition }; }
		}

		#endregion
	}
}
