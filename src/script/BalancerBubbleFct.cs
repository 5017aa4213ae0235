/*
 * Builds the gypsy-face character's bubbles for the tent and box flows on top of BaseBubbleFct.
 * Some frames highlight a game object through a hole target, and one bubble uses hero-only frames
 * drawn over windows. The CharacterData override supplies this face to every frame built here.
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
	public class BalancerBubbleFct : BaseBubbleFct
	{
		protected override UISpineData CharacterData(string animation = "idle")
		{
			return new UISpineData()
			{
				AssetLink = AssetLinkProxy.GetLink(AssetLinkKeys.UIGypsyFace),
				AnimationName =  animation
			};
		}
		
		/// <summary>
		/// The highlight moves between frames: the first frame's hole surrounds hero and the
		/// second's surrounds tent. A null argument makes that frame fall back to the canvas-wide
		/// default bounds target.
		/// </summary>
		public BubbleData RepairTent(BrirerixObjectMediator hero, BrirerixObjectMediator tent)
		{
			return new BubbleData()
			{
				Frames =
				{
					DefaultBlackHoleFrame("Esme.frame1.Description", CharacterData("attention2"), hero),
					DefaultBlackHoleFrame("Esme.frame2.Description", CharacterData(), tent)
				}
			};
		}

		public BubbleData OpenUI(BrirerixObjectMediator hero, BrirerixObjectMediator tent)
		{
			return new BubbleData()
			{
				Frames =
				{
					DefaultBlackHoleFrame("Esme1.frame1.Description", CharacterData("idle2"), hero),
					DefaultBlackHoleFrame("Esme1.frame2.Description", CharacterData("idle2"), tent)
				}

			};
		}
		
		/// <summary>
		/// Uses the OneHero frame style, which sets no HoleTarget. It also sets ShowOverWindows,
		/// which the other builders in this class leave unset.
		/// </summary>
		public BubbleData OpenBoxStart()
		{
			return new BubbleData()
			{
				Frames =
				{
					DefaultOneHeroFrame("Esme2.frame1.Description", CharacterData("idle")),
					DefaultOneHeroFrame("Esme2.frame2.Description", CharacterData("idle2")),
				},
				ShowOverWindows = true
			};
		}
		
		public BubbleData OpenBoxFinish(BrirerixObjectMediator holeTarget)
		{
			return DefaultBubbleMain("Esme3.frame1.Description", "idle", holeTarget);
		}
	}
}
