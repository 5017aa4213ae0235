/*
 * Builds the scripted dialogue bubbles for a sequence of story steps. Each public method returns a
 * fresh BubbleData whose frames pair a localization key with a character Spine animation and, in
 * most cases, a target object mediator. Most methods pass a key, an animation name and a target to
 * the base class's DefaultBubbleMain and get one frame back. The two-frame steps build their
 * frames with DefaultBlackHoleFrame or DefaultOneHeroFrame, and two steps fill in a BubbleFrame by
 * hand with their own art. Every frame gets its character from the CharacterData override, and the
 * methods keep no state, so callers may invoke them in any order and as often as needed.
 */
using Brirerix.confs.addrInfo;
using Brirerix.controller.bubble;
using Brirerix.gui.controls;
using Brirerix.objects.brirerixObject.view;

namespace Brirerix.script
{
    public class MainBubbleFct : BaseBubbleFct
    {
        /// <summary>
        /// Every character in this class uses the same face asset from AssetLinkProxy, so frames
        /// differ only by animation name. The default is "idle", and the other names passed here
        /// are "attention" and "great". The name is stored as given, with no check against the
        /// asset.
        /// </summary>
        protected override UISpineData CharacterData(string animation = "idle")
        {
            return new UISpineData
            {
                AssetLink = gui.utils.AssetLinkProxy.GetLink(gui.utils.AssetLinkKeys.UIGingerbreadFace),
                AnimationName = animation
            };
        }

        #region Plots

        /// <summary>
        /// Two frames, both given the same hero mediator. Frames are added in the order written, so
        /// the frame1 key comes before the frame2 key, with "attention" on the first frame and
        /// "idle" on the second.
        /// </summary>
        public BubbleData HelloData(BrirerixObjectMediator hero)
        {
            return new BubbleData
            {
                Frames =
                {
                    DefaultBlackHoleFrame("RepairBridge.frame1.Description", CharacterData("attention"), hero),
                    DefaultBlackHoleFrame("RepairBridge.frame2.Description", CharacterData(), hero)
                }
            };
        }

        /// <summary>
        /// The single-frame steps all follow this form: key, animation name and target go straight
        /// to DefaultBubbleMain. Changing a step's text means editing its key, and changing its
        /// pose means switching the animation string between "idle" and "attention".
        /// </summary>
        public BubbleData FirstOrderStart(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("RepairOrderDesk.frame1.Description", "idle", holeTarget);
        }

        /// <summary>
        /// Built by hand instead of through a helper because it sets its own background and
        /// foreground art and the "OneHeroImage" state. It has no target object, and its text comes
        /// from DefaultBubbleMess with the key.
        /// </summary>
        public BubbleData OrdersDataTutorial1()
        {
            var message = DefaultBubbleMess("Order1_1.frame1.Description");
            return new BubbleData()
            {
                Frames =
                {
                    new BubbleFrame()
                    {
                        // BubbleFon5 is shared with OrdersDataTutorial2; the two frames differ
                        // only in foreground image, animation and message key.
                        BgLink = AssetKeys.BubbleFon5,
                        FgLink = AssetKeys.BubbleImg5,
                        Hero1 = CharacterData(),
                        StateName = "OneHeroImage",
                        Message1 = message
                    }
                }
            };
        }

        public BubbleData FirstWheatHarvest(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("FieldWheat1.frame1.Description", "idle", holeTarget);
        }

        public BubbleData FirstWheatSeed(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("FieldWheat2.frame1.Description", "attention", holeTarget);
        }

        public BubbleData FirstWheatSeedComplete(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("FieldWheat3.frame1.Description", "idle", holeTarget);
        }

        public BubbleData FirstOrderPerform(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("Order1_2.frame1.Description", "attention", holeTarget);
        }

        public BubbleData FirstOrderComplete(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("Order1_3.frame1.Description", "idle", holeTarget);
        }

        public BubbleData SecondOrderStart(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("Order2_1.frame1.Description", "attention", holeTarget);
        }

        /// <summary>
        /// Same layout as OrdersDataTutorial1, but with BubbleImg6 and the "attention" animation.
        /// </summary>
        public BubbleData OrdersDataTutorial2()
        {
            var message = DefaultBubbleMess("Order2_2.frame1.Description");
            return new BubbleData()
            {
                Frames =
                {
                    new BubbleFrame()
                    {
                        BgLink = AssetKeys.BubbleFon5,
                        FgLink = AssetKeys.BubbleImg6,
                        Hero1 = CharacterData("attention"),
                        StateName = "OneHeroImage",
                        Message1 = message
                    }
                }
            };
        }

        public BubbleData RepairBakeryStart(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("RepairBakery1.frame1.Description", "idle", holeTarget);
        }

        public BubbleData RepairBakeryFinish(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("RepairBakery2.frame1.Description", "idle", holeTarget);
        }

        public BubbleData SecondWheatHarvest(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("FieldWheat4.frame1.Description", "idle", holeTarget);
        }

        /// <summary>
        /// The only step here whose frames point at two different objects: the first frame targets
        /// the hero and the second targets the plant, so callers must pass both mediators.
        /// </summary>
        public BubbleData SecondWheatSeed(BrirerixObjectMediator hero, BrirerixObjectMediator plant)
        {
            return new BubbleData
            {
                Frames =
                {
                    DefaultBlackHoleFrame("FieldWheat5.frame1.Description", CharacterData(), hero),
                    DefaultBlackHoleFrame("FieldWheat5.frame2.Description", CharacterData(), plant)
                }
            };
        }

        public BubbleData StartCraft(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("Crafting1.frame1.Description", "attention", holeTarget);
        }

        public BubbleData SecondOrderPerform(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("Order2_3.frame1.Description", "attention", holeTarget);
        }

        public BubbleData SecondOrderComplete(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("Order2_4.frame1.Description", "idle", holeTarget);
        }

        public BubbleData BuyPlantsStart(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("Shop.frame1.Description", "idle", holeTarget);
        }

        public BubbleData CornSeedStart(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("FieldCorn.frame1.Description", "attention", holeTarget);
        }

        /// <summary>
        /// Both frames share one target; only the text and the animation ("idle" then "attention")
        /// change between them.
        /// </summary>
        public BubbleData CornSeedComplete(BrirerixObjectMediator holeTarget)
        {
            return new BubbleData
            {
                Frames =
                {
                    DefaultBlackHoleFrame("FinalPart1.frame1.Description", CharacterData(), holeTarget),
                    DefaultBlackHoleFrame("FinalPart1.frame2.Description", CharacterData("attention"), holeTarget)
                }
            };
        }

        public BubbleData BuyTreesStart(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("Shop1.frame1.Description", "idle", holeTarget);
        }

        public BubbleData AppleSeedStart(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("Trees.frame1.Description", "idle", holeTarget);
        }

        public BubbleData AppleSeedComplete(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("Trees2.frame1.Description", "idle", holeTarget);
        }

        /// <summary>
        /// Despite the parameter name, the mediator is simply the target of both frames, the same
        /// way holeTarget is used elsewhere.
        /// </summary>
        public BubbleData BuyPressStart(BrirerixObjectMediator hero)
        {
            return new BubbleData
            {
                Frames =
                {
                    DefaultBlackHoleFrame("Shop2.frame1.Description", CharacterData(), hero),
                    DefaultBlackHoleFrame("Shop2.frame2.Description", CharacterData("attention"), hero)
                }
            };
        }

        public BubbleData BuyPressComplete(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("Shop3.frame1.Description", "idle", holeTarget);
        }

        public BubbleData RepairCowFarmStart(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("Cow.frame1.Description", "attention", holeTarget);
        }

        public BubbleData RepairCowFarmComplete(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("Cow1.frame1.Description", "idle", holeTarget);
        }

        public BubbleData RepairFeedmillStart(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("Mill.frame1.Description", "attention", holeTarget);
        }

        /// <summary>
        /// Shares the "attention" animation with BuyCowComplete; which of the cow steps runs is
        /// decided by the caller, not here.
        /// </summary>
        public BubbleData BuyCowNoMoney(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("NoMoneyForCow.frame1.Description", "attention", holeTarget);
        }

        public BubbleData BuyCowStart(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("Cow2.frame1.Description", "idle", holeTarget);
        }

        public BubbleData BuyCowComplete(BrirerixObjectMediator holeTarget)
        {
            return DefaultBubbleMain("Cow3.frame1.Description", "attention", holeTarget);
        }

        /// <summary>
        /// Uses DefaultOneHeroFrame, so no target is attached, and sets ShowOverWindows to true;
        /// StorageSellStart is the only other step that sets this flag.
        /// </summary>
        public BubbleData StorageUpgradeStart()
        {
            return new BubbleData
            {
                Frames =
                {
                    DefaultOneHeroFrame("Store.frame1.Description", CharacterData("great")),
                    DefaultOneHeroFrame("Store.frame2.Description", CharacterData())
                },
                ShowOverWindows = true
            };
        }

        /// <summary>
        /// Two frames on one target, opening with the "great" animation. StorageSellComplete,
        /// TrashHarvestStart and TrashHarvestComplete repeat this shape with "idle" first.
        /// </summary>
        public BubbleData StorageUpgradeComplete(BrirerixObjectMediator holeTarget)
        {
            return new BubbleData
            {
                Frames =
                {
                    DefaultBlackHoleFrame("Store1.frame1.Description", CharacterData("great"), holeTarget),
                    DefaultBlackHoleFrame("Store1.frame2.Description", CharacterData("attention"), holeTarget)
                }
            };
        }

        /// <summary>
        /// Like StorageUpgradeStart, but the animations run "attention" then "great".
        /// </summary>
        public BubbleData StorageSellStart()
        {
            return new BubbleData
            {
                Frames =
                {
                    DefaultOneHeroFrame("Store2.frame1.Description", CharacterData("attention")),
                    DefaultOneHeroFrame("Store2.frame2.Description", CharacterData("great"))
                },
                ShowOverWindows = true
            };
        }

        public BubbleData StorageSellComplete(BrirerixObjectMediator holeTarget)
        {
            return new BubbleData
            {
                Frames =
                {
                    DefaultBlackHoleFrame("Store3.frame1.Description", CharacterData(), holeTarget),
                    DefaultBlackHoleFrame("Store3.frame2.Description", CharacterData("attention"), holeTarget)
                }
            };
        }

        public BubbleData TrashHarvestStart(BrirerixObjectMediator holeTarget)
        {
            return new BubbleData
            {
                Frames =
                {
                    DefaultBlackHoleFrame("Trash.frame1.Description", CharacterData(), holeTarget),
                    DefaultBlackHoleFrame("Trash.frame2.Description", CharacterData("attention"), holeTarget)
                }
            };
        }

        public BubbleData TrashHarvestComplete(BrirerixObjectMediator holeTarget)
        {
            return new BubbleData
            {
                Frames =
                {
                    DefaultBlackHoleFrame("Trash1.frame1.Description", CharacterData(), holeTarget),
                    DefaultBlackHoleFrame("Trash1.frame2.Description", CharacterData("attention"), holeTarget)
                }
            };
        }

        #endregion
    }
}
