/*
 * Runs a one-step tutorial in which a hero walks to a fixed cell, shows a bubble and guides the
 * player to buy one juice press, then walks off over the bridge. StartCondition and SkipCondition
 * read the level, location and shop directly. StartEvent returns a nested asynchronous process
 * that waits, through signals, for those same conditions and completes once the press becomes
 * buyable. That process moves through level-up, object registry and item-processing listeners in
 * that order, removing each listener as it advances and all of them in destroy.
 */
namespace Brirerix.script{
	using UnityEngine;
	using System.Collections;
	using System.Collections.Generic;
	using Mivotix.Di;
	using DG.Tweening;
	using Brirerix.model.provider;
	using Brirerix.model.proxy;
	using Brirerix.locations;
	using Brirerix.utils;
	using Brirerix.objects;
	using Brirerix.script.scenario.common;
	using Brirerix.modules.resource;
	using Brirerix.objects.brirerixObject.view;
	using Brirerix.items;
	using Brirerix.script.v2;
	using Brirerix.model.proxy.shop;
	using Brirerix.comps;
	
	public class TutorialJuice:TutorialAbstract
	{
		[Inject]
		public MainBubbleFct MainBubbleFct;
		[Inject]
		public ShopProxy ShopProxy;
		[Inject]
		public ShopProxyProvider ShopProxyProvider;
		[Inject]
		public ResourceSignals ResourceSignals;
		[Inject]
		public BrirerixObjectSignals BrirerixObjectSignals;
		
		/// <summary>
		/// Fixed in the constructor; the building id drives both the shop lookup and BuyShopGoods,
		/// and the group id decides SkipCondition and where the bought press is placed.
		/// </summary>
		private readonly int _heroObjId;
		private readonly int _juicePressObjBldId;
		private readonly int _juicePressGroupId;
		private readonly int _startLevel;
		
		public TutorialJuice()
		{
			_heroObjId = 817;
			_juicePressObjBldId = 2012;
			_juicePressGroupId = 4007;
			_startLevel = 3;
		}
		
		protected override IEnumerator execute()
		{
			yield return step(BuyJuicePress());
		}
		
		private IEnumerator BuyJuicePress()
		{
			// Ends the step before spawning a hero when the press is not in the shop or cannot be
			// bought yet.
			var good = ShopProxy.GetGoodByTarget(ItemUtils.Struct(_juicePressObjBldId));
			if(good == null || !ShopProxyProvider.CanBuy(good.id))
				yield break;
			
			if(Settings.UseTutorialAutoStop)
				yield return AutoRestart("TutorialTrees.BuyJuicePress.0");
			
			// The hero is placed at (142, 133) and then run to that same cell, so the focus and
			// bubble start from a known position.
			initHero(_heroObjId, new IntPoint(142, 133));
			
			yield return b.Build(ObjectMoveFacade.RunToCell(defaultHero, new IntPoint(142, 133), true, "running"));
			yield return b.Build(new PFocus(defaultHero.ObjectModel, true));
			// BuildAndRun starts the animation without waiting, so the bubble appears while the
			// hero plays it.
			b.BuildAndRun(new PObjAnim(defaultHero, "attention"));
			yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.BuyPressStart(defaultHero)));
			
			// Waits for the purchase of one press placed at (150, 129) under the press group id.
			yield return b.Build(new BuyShopGoods(_juicePressObjBldId, 1, new IntPoint(150, 129), true, _juicePressGroupId));
			
			if(Settings.UseTutorialAutoStop)
				yield return AutoRestart("TutorialTrees.BuyJuicePress.1");
			
			b.BuildAndRun(new PObjAnim(defaultHero, "great"));
			yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.BuyPressComplete(defaultHero)));
			
			if(Settings.UseTutorialAutoStop)
				yield return AutoRestart("TutorialTrees.BuyJuicePress.2");
		}
		
		override protected IEnumerator beforeComplete()
		{
			// defaultHero is still null when BuyJuicePress exited early, so there is no hero to
			// walk away.
			if (defaultHero == null)
				yield break;
			yield return b.Build(new PObjAnim(defaultHero, "attention"));
			yield return b.Build(ObjectMoveSeqFacade.BridgeCrossOut(defaultHero, false, "running"));
			
			if(Settings.UseTutorialAutoStop)
				yield return AutoRestart("TutorialTrees.beforeComplete.0");
		}
		
		public override string Key{get{return "Juice";}}
		
		public override bool SkipCondition
		{
			get
			{
				// Skipped once at least one object of the press group exists in the current
				// location.
				var l = LocationModule.Current.GetObjectsByGroup(_juicePressGroupId);
				return l != null && l.Count >= 1;
			}
		}
		
		public override bool StartCondition
		{
			get
			{
				// Requires level 3 or higher, at least one object of group 9 and a buyable press;
				// these are the same checks StartEventTrees waits for.
				if(LevelsProxy.Level < _startLevel)
					return false;
				var objs = LocationModule.Current.GetObjectsByGroup(9);
				if(objs == null || objs.Count <= 0)
					return false;
				
				var item = ItemUtils.Struct(_juicePressObjBldId);
				var good = ShopProxy.GetGoodByTarget(item);
				return good != null && ShopProxyProvider.CanBuy(good.id);
			}
		}
		
		public override AsyncProccess StartEvent
		{
			get
			{
				return new StartEventTrees()
				{
					LocationModule = LocationModule,
					BrirerixObjectSignals = BrirerixObjectSignals,
					LevelsProxy = LevelsProxy,
					SignalMng = SignalMng,
					ShopProxy = ShopProxy,
					ResourceSignals = ResourceSignals,
					ShopProxyProvider = ShopProxyProvider,
					StartLevel = _startLevel,
					JuicePressObjBldId = _juicePressObjBldId,
				};
			}
		}
		
		/// <summary>
		/// Its fields are filled by StartEvent's object initializer rather than injected.
		/// </summary>
		private class StartEventTrees:AsyncProccess
		{
			public ILocationModule LocationModule;
			public BrirerixObjectSignals BrirerixObjectSignals;
			public LevelsProxy LevelsProxy;
			public SignalMng SignalMng;
			public ResourceSignals ResourceSignals;
			public ShopProxy ShopProxy;
			public ShopProxyProvider ShopProxyProvider;
			public int StartLevel;
			public int JuicePressObjBldId;
			
			private GoodInfo _good;
			
			override public IEnumerator Execute()
			{
				_good = ShopProxy.GetGoodByTarget(ItemUtils.Struct(JuicePressObjBldId));
				// Below StartLevel it subscribes to LEVEL_UP; otherwise it calls onLevelUp with
				// StartLevel so the same path runs at once.
				if(LevelsProxy.Level < StartLevel)
					SignalMng.LEVEL_UP.add(onLevelUp);
				else
					onLevelUp(StartLevel);
				yield break;
			}
			
			private void onLevelUp(int level)
			{
				// Level-ups below StartLevel return here and keep the subscription.
				if(level < StartLevel)
					return;
				SignalMng.LEVEL_UP.remove(onLevelUp);
				
				if(ContainsTrees())
					ProccesListen();
				else
					BrirerixObjectSignals.OnRegistry.add(onRegistry);
			}
			
			private void onRegistry(BrirerixObjectModel obj)
			{
				// Only a newly registered object carrying group 9 advances the process; any other
				// registration is ignored.
				if(obj.Info.HasGroupId(9))
				{
					BrirerixObjectSignals.OnRegistry.remove(onRegistry);
					ProccesListen();
				}
			}
			
			private void ProccesListen()
			{
				ResourceSignals.PROCESS_ITEM.add(onProcessItem);
				// Calls the handler once with null right after subscribing, so a press that is
				// already buyable completes the process at once instead of waiting for the next
				// processed item; the argument is not read.
				onProcessItem(null);
			}
			
			private bool ContainsTrees()
			{
				var objs = LocationModule.Current.GetObjectsByGroup(9);
				return  objs != null && objs.Count > 0;
			}
			
			private void onProcessItem(ItemPoint item)
			{
				if(ShopProxyProvider.CanBuy(_good.id))
				{
					ResourceSignals.PROCESS_ITEM.remove(onProcessItem);
					Complete();
				}
			}
			
			/// <summary>
			/// Removes all three handlers, so destroying the process at any stage leaves none
			/// subscribed; the null checks cover signals that were never assigned.
			/// </summary>
			override protected void destroy()
			{
				if(BrirerixObjectSignals != null)
					BrirerixObjectSignals.OnRegistry.remove(onRegistry);
				if(ResourceSignals != null)
					ResourceSignals.PROCESS_ITEM.remove(onProcessItem);
				if(SignalMng != null)
					SignalMng.LEVEL_UP.remove(onLevelUp);
				
				base.destroy();
			}
		}
	}
}
