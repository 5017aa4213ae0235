/*
 * Builds owl-character dialogue bubbles for academy and chest events. Each public method returns a
 * BubbleData whose frames pair a localized text key with the owl face animation and a highlight
 * target, using the frame helpers inherited from BaseBubbleFct. The CharacterData override is what
 * makes those inherited helpers show this face rather than no character.
 */
using Brirerix.controller.bubble;
using Brirerix.controller.pickout;
using Brirerix.gui.controls;
using Brirerix.gui.controls.bubble;
using Brirerix.gui.utils;
using Brirerix.model.proxy.localizeText;
using Brirerix.objects.brirerixObject.view;
using Brirerix.gui.core;

namespace Brirerix.script
{
	public class AcademyBubbleFct : BaseBubbleFct
	{
		/// <summary>
		/// Replaces the base version, which returns null, so every frame built through the
		/// inherited helpers gets this face asset with the requested animation name.
		/// </summary>
		protected override UISpineData CharacterData(string animation = "idle")
		{
			return new UISpineData()
			{
				AssetLink = AssetLinkProxy.GetLink(AssetLinkKeys.UIOwlFace),
				AnimationName = animation
			};
		}

		public BubbleData RepairAcademy(BrirerixObjectMediator holeTarget)
		{
			return DefaultBubbleMain("Owl.frame1.Description", "sleep", holeTarget);
		}

		/// <summary>
		/// Two frames are shown in order over the same hole target, the first with the attention
		/// animation and the second with idle. UpgradeFinish repeats this pattern with its own text
		/// keys.
		/// </summary>
		public BubbleData UpgradeStart(BrirerixObjectMediator holeTarget)
		{
			return new BubbleData()
			{
				Frames =
				{
					DefaultBlackHoleFrame("Owl1.frame1.Description", CharacterData("attention"), holeTarget),
					DefaultBlackHoleFrame("Owl1.frame2.Description", CharacterData("idle"), holeTarget)
				}
			};
		}

		public BubbleData UpgradeFinish(BrirerixObjectMediator holeTarget)
		{
			return new BubbleData()
			{
				Frames =
				{
					DefaultBlackHoleFrame("Owl2.frame1.Description", CharacterData("attention"), holeTarget),
					DefaultBlackHoleFrame("Owl2.frame2.Description", CharacterData("idle"), holeTarget)
				}
			};
		}

		public BubbleData ChestAwardStart(BrirerixObjectMediator holeTarget)
		{
			return DefaultBubbleMain("Chest.frame1.Description", "idle", holeTarget);
		}
		
		public BubbleData ChestAwardFinish(BrirerixObjectMediator holeTarget)
		{
			return DefaultBubbleMain("Chest2.frame1.Description", "attention", holeTarget);
		}
	}
}
