/*
 * Shared base for character bubble builders, assembling BubbleData from frames and messages. Text
 * always comes from the Bubbles bundle. Hole targets either wrap a game object through the
 * injected injector or fall back to canvas-wide bounds. Subclasses override CharacterData, and the
 * helpers call it to fill each frame's hero.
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
	public class BaseBubbleFct
	{
		[Mivotix.Di.Inject]
		public Mivotix.Di.IInjector injector;
		[Mivotix.Di.Inject]
		public UIUtils UIUtils;
		/// <summary>
		/// This is the fallback highlight area used when a frame has no object to target. It spans
		/// the canvas screen bounds and is positioned at the world UI screen center.
		/// </summary>
		protected IBoundsTarget DefaultBoundsTarget()
		{
			return new SimpleBoundsTarget()
			{
				Bounds = UIUtils.GetCanvasScreenBounds(),
				Position = UIUtils.WorldUIScreenCenter()
			};
		}

		/// <summary>
		/// Either link may be null, in which case the matching Title or Description stays unset.
		/// </summary>
		protected BubbleMessage DefaultBubbleMess(string descriptionLink, string titleLink = null)
		{

			BubbleMessage mess = new BubbleMessage();

			if (titleLink != null)
			{
				mess.Title = new TextData()
				{
					TextLink = titleLink,
					BundleKey = "Bubbles"
				};

			}
			if (descriptionLink != null)
			{

				mess.Description = new TextData()
				{
					TextLink = descriptionLink,
					BundleKey = "Bubbles"
				};

			}
			
			return mess;
		}

		/// <summary>
		/// A null holeTarget yields the canvas-wide default target instead of an object-based one.
		/// </summary>
		protected BubbleFrame DefaultBlackHoleFrame(string descriptionLink, UISpineData heroData,
			BrirerixObjectMediator holeTarget)
		{
			return new BubbleFrame()
			{
				Hero1 = heroData,
				StateName = "OneHeroBlackHoleFace",
				Message1 = DefaultBubbleMess(descriptionLink, null),
				HoleTarget = holeTarget != null
					? BrirerixObjectBoundsTarget.Build(holeTarget, injector)
					: DefaultBoundsTarget()
			};
		}
		
		protected BubbleFrame DefaultOneHeroFrame(string descriptionLink, UISpineData heroData)
		{
			return new BubbleFrame()
			{
				Hero1 = heroData,
				StateName = "OneHero",
				Message1 = DefaultBubbleMess(descriptionLink, null)
			};
		}

		/// <summary>
		/// Returns null here, so frames built by the base class alone have no Hero1 data until a
		/// subclass overrides this.
		/// </summary>
		protected virtual UISpineData CharacterData(string animation="idle")
		{
			return null;
		}

		/// <summary>
		/// This is shorthand for a one-frame bubble. For example, DefaultBubbleMain(key, "idle",
		/// null) gives a single black-hole frame with the idle face over the whole canvas.
		/// </summary>
		protected BubbleData DefaultBubbleMain(string descriptionLink, string anim,
			BrirerixObjectMediator holeTarget)
		{
			return new BubbleData()
			{
				Frames = {DefaultBlackHoleFrame(descriptionLink, CharacterData(anim), holeTarget)}
			};
		}

		public BubbleData TestBubble(BrirerixObjectMediator holeTarget)
		{
			return null;
		}
	}

}
