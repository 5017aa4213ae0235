/*
 * Base for mailbox state views that carry three social buttons. Init wires each button's click to
 * open its matching URL from AppProxy through IUtilsCmds. The clicks are added in init rather than
 * enable, and this class has no matching removal.
 */
using Brirerix.gui.comp.mailbox;
using Brirerix.model.provider;
using Brirerix.controller.utils;
using UnityEngine.EventSystems;
using Mivotix.Di;

namespace Brirerix.gui.controls.mailbox
{
	/// <summary>
	/// The constraint guarantees the view exposes the Facebook, VK and Instagram buttons that init
	/// wires.
	/// </summary>
	public abstract class UiMailboxStateWithSocialButtons<TView> : UiMediatorComposite<int, TView> 
		where TView : CompMailboxStateWithSocialButtons
	{
		[Inject] public AppProxy AppProxy;
		[Inject] public IUtilsCmds UtilsCmds;

		protected UiMailboxStateWithSocialButtons(){}

		protected override void init()
		{
			base.init();
			View.FacebookButton.Click.add(OnFacebookClick);
			View.VkButton.Click.add(OnVkClick);
			View.InstagramButton.Click.add(OnInstagramClick);
		}

		void OnFacebookClick(PointerEventData eventData)
		{
			UtilsCmds.OpenUrl(AppProxy.SocFacebookUrl);
		}

		void OnVkClick(PointerEventData eventData)
		{
			UtilsCmds.OpenUrl(AppProxy.SocVk);
		}
		void OnInstagramClick(PointerEventData eventData)
		{
			UtilsCmds.OpenUrl(AppProxy.SocInstagramUrl);
		}
	}
}
