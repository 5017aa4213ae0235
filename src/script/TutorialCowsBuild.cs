/*
 * Walks the player through repairing two broken buildings, the cow farm and then the feedmill,
 * with one hero guiding both. Each repair stage looks up the broken object by id and skips itself
 * when it is not on the location. Otherwise it spawns the hero beside the building, shows a start
 * bubble and waits until the broken object is replaced by the working one. The feedmill stage ends
 * with the hero back at the farm. beforeComplete keeps the hero only when a cow can already be
 * bought.
 */
using System.Collections;
using Brirerix;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.provider;
using Brirerix.model.proxy.shop;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.scenario.common;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script
{
    public class TutorialCowsBuild : TutorialAbstract
    {
        [Inject]
        public MainBubbleFct MainBubbleFct;

        [Inject]
        public ShopProxy ShopProxy;

        [Inject]
        public ShopProxyProvider ShopProxyProvider;

        private readonly int _heroObjId;

        private readonly int _cowFarmBrokenObjId;

        private readonly int _cowFarmObjId;

        private readonly int _feedmillBrokenObjId;

        private readonly int _feedmillObjId;

        private readonly int _cowObjId;

        private readonly int _startLevel;

        public TutorialCowsBuild()
        {
            // WaitReplace pairs each broken id with its working id: 5009 with 15 for the farm, and
            // 5010 with 20 for the feedmill.
            _heroObjId = 817;
            _cowFarmBrokenObjId = 5009;
            _cowFarmObjId = 15;
            _feedmillBrokenObjId = 5010;
            _feedmillObjId = 20;
            _cowObjId = 17;
            _startLevel = 6;
        }

        protected override IEnumerator execute()
        {
            yield return step(RepairFarm());
            yield return step(RepairFeedmill());
        }

        private IEnumerator RepairFarm()
        {
            // If the broken farm is not on the location the stage is skipped, so a restarted
            // tutorial goes straight on to the feedmill.
            var farmCrashed = LocationModule.Current.GetMediatorById(_cowFarmBrokenObjId);
            if (farmCrashed == null)
            {
                yield break;
            }

            if (Settings.UseTutorialAutoStop) yield return AutoRestart("TutorialCows.RepairFarm.0");

            initHero(_heroObjId, farmCrashed, 4, 0);

            yield return b.Build(ObjectMoveFacade.RunToObject(defaultHero, farmCrashed, 4, 0, true, "running"));
            yield return b.Build(new PFocus(farmCrashed.ObjectModel));

            if (Settings.UseTutorialAutoStop) yield return AutoRestart("TutorialCows.RepairFarm.1");

            yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.RepairCowFarmStart(farmCrashed)));
            // Highlights the broken farm and waits until it is replaced by the object carrying the
            // working farm id.
            yield return b.Build(ObjectPickoutFacade.WaitReplace(farmCrashed, _cowFarmObjId, true));
            yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.RepairCowFarmComplete(defaultHero)));

            if (Settings.UseTutorialAutoStop) yield return AutoRestart("TutorialCows.RepairFarm.2");
        }

        private IEnumerator RepairFeedmill()
        {
            var feedmillCrashed = LocationModule.Current.GetMediatorById(_feedmillBrokenObjId);
            if (feedmillCrashed == null)
            {
                yield break;
            }

            if (Settings.UseTutorialAutoStop) yield return AutoRestart("TutorialCows.RepairFeedmill.0");

            // The hero offset here is 1,-1 from the broken feedmill, unlike the 4,0 used at the
            // farm, even though the method name says running.
            initHero(_heroObjId, feedmillCrashed, 1, -1);

            yield return b.Build(ObjectMoveFacade.RunToObject(defaultHero, feedmillCrashed, 1, -1, true, "walk2"));
            yield return b.Build(new PFocus(feedmillCrashed.ObjectModel));

            if (Settings.UseTutorialAutoStop) yield return AutoRestart("TutorialCows.RepairFeedmill.1");

            yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.RepairFeedmillStart(feedmillCrashed)));
            yield return b.Build(ObjectPickoutFacade.WaitReplace(feedmillCrashed, _feedmillObjId, true));
            yield return b.Build(new PObjAnim(defaultHero, "great"));

            if (Settings.UseTutorialAutoStop) yield return AutoRestart("TutorialCows.RepairFeedmill.2");

            // After the repair the hero goes back to the working farm at offset 4,0, the same hero
            // id and offset TutorialCowsBuy uses. If the farm is missing, the stage ends with the
            // hero still at the feedmill.
            var farm = LocationModule.Current.GetMediatorById(_cowFarmObjId);
            if (farm == null)
            {
                yield break;
            }

            yield return b.Build(ObjectMoveFacade.RunToObject(defaultHero, farm, 4, 0, true, "walk2"));
            yield return b.Build(new PFocus(farm.ObjectModel));
        }

        /// <summary>
        /// With no hero there is nothing to finish. If the cow has no shop entry or cannot be
        /// bought, a no-money bubble is shown and destroyHero is left unchanged. Otherwise
        /// destroyHero is cleared so the hero stays.
        /// </summary>
        protected override IEnumerator beforeComplete()
        {
            if (defaultHero == null)
            {
                yield break;
            }

            var good = ShopProxy.GetGoodByTarget(ItemUtils.Struct(_cowObjId));
            if (good == null || !ShopProxyProvider.CanBuy(good.id))
            {
                yield return b.Build(new BubbleShowAndWaitClose(MainBubbleFct.BuyCowNoMoney(defaultHero)));
                yield break;
            }

            destroyHero = false;
        }

        public override string Key
        {
            get { return "CowsBuild"; }
        }

        public override bool SkipCondition
        {
            // Skipped once the working feedmill exists, whatever state the farm is in.
            get { return LocationModule.Current.GetObjectById(_feedmillObjId) != null; }
        }

        public override bool StartCondition
        {
            get { return LevelsProxy.Level >= _startLevel; }
        }

        public override AsyncProccess StartEvent
        {
            // checkFunc ignores the level sent with LEVEL_UP and reads StartCondition again. For
            // example, a level-up to 6 starts the tutorial and one to 5 does not.
            get { return new PSgnListener<int>(){Sgn = SignalMng.LEVEL_UP, checkFunc = s => StartCondition}; }
        }
    }
}
