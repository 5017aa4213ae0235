/*
 * Runs the level-two tutorial as two steps chained through step(). First the hero runs to a fixed
 * cell and the player is prompted to buy plant fields placed from another cell; then the hero goes
 * to an empty plot and the player seeds corn. Before completion the hero plays an attention
 * animation and crosses out over the bridge, when a hero exists. It starts only on level 2 or
 * above, when the shop offers the empty-plant structure and it can be bought. It is skipped once
 * the plant group already has the required number of objects.
 */
using System.Collections;
using Brirerix.model.proxy;
using Brirerix.model.proxy.shop;
using Brirerix.model.provider;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.scenario.common;
using Brirerix.script.v2;
using Mivotix.Di;
using Brirerix.items;
using Brirerix.modules.shop;

namespace Brirerix.script
{
	public class TutorialLevel2 : TutorialAbstract
	{
		[Inject] public MainBubbleFct MainBubbleFct;
		[Inject] public ShopProxy ShopProxy;
		[Inject] public ShopProxyProvider ShopProxyProvider;

		private readonly int _heroObjId;
		private readonly int _cornObjId;
		private readonly int _emptyPlantObjId;
		private readonly int _buyPlantsCount;
		private readonly int _cornElementId;
		private readonly int _orderObjId;
		private readonly int _plantsGroupId;

		public TutorialLevel2()
		{
			// Used both as the purchase count in BuyShopGoods and as the threshold in
			// SkipCondition, so changing it changes both.
			_buyPlantsCount = 6;
			_heroObjId = 817;
			_orderObjId = 5013;
			_cornObjId = 107;
			_emptyPlantObjId = 3;
			_cornElementId = 21;
			_plantsGroupId = 2;
		}

		protected override IEnumerator execute()
		{
			yield return step(BuyFields());
			yield return step(SeedCorn());
		}

		/// <summary>
		/// The order desk serves only as the anchor for initHero. The hero then runs to a fixed
		/// cell instead of to the desk.
		/// </summary>
		private IEnumerator BuyFields()
		{
			var orderDesk = LocationModule.Current.GetMediatorById(_orderObjId);
			if (orderDesk == null)
			{
				yield break;
			}

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel2) + ".BuyFields.0");
			}

			#endregion

			initHero(_heroObjId, orderDesk, 3, 4);

			#region Закупиться полями

			yield return b.Build(ObjectMoveFacade.RunToCell(defaultHero, new IntPoint(142, 133)));
			yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.BuyPlantsStart(defaultHero)));

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel2) + ".BuyFields.1");
			}

			#endregion

			// Buys _buyPlantsCount empty-plant structures placed from cell (143, 135) and tags
			// them with _plantsGroupId. SkipCondition counts that same group.
			yield return b.Build(new BuyShopGoods(_emptyPlantObjId, _buyPlantsCount, new IntPoint(143, 135), true, _plantsGroupId));

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel2) + ".BuyFields.2");
			}

			#endregion

			#endregion
		}

		/// <summary>
		/// A missing empty plot ends the step with nothing shown.
		/// </summary>
		private IEnumerator SeedCorn()
		{
			var plant = LocationModule.Current.GetMediatorById(_emptyPlantObjId);
			if (plant == null)
			{
				yield break;
			}

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel2) + ".SeedCorn.0");
			}

			#endregion

			initHero(_heroObjId, plant, -1, -2);

			#region Посеять кукурузу

			yield return b.Build(ObjectMoveFacade.RunToObject(defaultHero, plant, -1, -2));
			yield return b.Build(new PFocus(plant.ObjectModel));

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel2) + ".SeedCorn.1");
			}

			#endregion

			yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.CornSeedStart(plant)));
			// Waits on empty plots by _emptyPlantObjId, taking _cornObjId as the plant to grow and
			// _cornElementId as the element to sow.
			yield return b.Build(new SeedPlantWhilePlantExist(_emptyPlantObjId, _cornObjId, _cornElementId));

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel2) + ".SeedCorn.2");
			}

			#endregion

			// Not yielded, so the animation overlaps the completion bubble.
			b.BuildAndRun(new PObjAnim(defaultHero, "great"));
			yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.CornSeedComplete(defaultHero)));

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel2) + ".SeedCorn.3");
			}

			#endregion

			#endregion
		}

		/// <summary>
		/// With no hero set up, for example when both steps ended early, nothing is played.
		/// </summary>
		protected override IEnumerator beforeComplete()
		{
			if (defaultHero == null)
			{
				yield break;
			}

			yield return b.Build(new PObjAnim(defaultHero, "attention"));
			yield return b.Build(ObjectMoveSeqFacade.BridgeCrossOut(defaultHero));

			#region autostop

			if (Settings.UseTutorialAutoStop)
			{
				yield return AutoRestart(nameof(TutorialLevel2) + ".beforeComplete.0");
			}

			#endregion
		}

		#region implemented abstract members of TutorialAbstract

		public override string Key
		{
			get { return "Level2"; }
		}

		public override bool SkipCondition
		{
			get
			{
				// For example, 6 objects in the group give true, 5 give false, and a null group
				// gives false.
				var objectsByGroup = LocationModule.Current.GetObjectsByGroup(_plantsGroupId);
				return objectsByGroup != null && objectsByGroup.Count >= _buyPlantsCount;
			}
		}

		public override bool StartCondition
		{
			get
			{
				if (LevelsProxy.Level < 2)
				{
					return false;
				}

				// Looks up the shop good whose target is the empty-plant structure. The tutorial
				// can start only if that good exists and ShopProxyProvider allows buying it.
				var itemPoint = ItemPoint.factoryMethod(ItemTypes.STRUCT, _emptyPlantObjId);
				var goodInfo = ShopProxy.GetGoodByTarget(itemPoint);
				return goodInfo != null && ShopProxyProvider.CanBuy(goodInfo.id);
			}
		}

		public override AsyncProccess StartEvent
		{
			get { return new PSgnListener<int> { Sgn = SignalMng.LEVEL_UP, checkFunc = s => StartCondition }; }
		}

		#endregion
	}
}
