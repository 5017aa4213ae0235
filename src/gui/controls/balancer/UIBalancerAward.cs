/*
 * Shows the balancer's final award: a hero Spine animation, localized texts and the icon of the
 * first uncollected final award box. dataChanged stores that award's index. Clicking the button
 * collects it through BalancerCmds, and the close button closes the "BalancerWindow" root. Click
 * handlers are added in enable and removed in disable.
 */
using Brirerix.controller.balancer;
using Brirerix.gui.core;
using Brirerix.gui.comp.balancer;
using Brirerix.gui.utils;
using Brirerix.model.balancer;
using Brirerix.model.box;
using Brirerix.model.items;
using Brirerix.model.provider;
using Mivotix.Di;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.balancer
{
	public class UIBalancerAward : UiMediatorComposite<BalancerModel, CompBalancerAward>
	{
		[Inject] public controller.sound.ISoundCmds SoundCmds;
		[Inject] public UIBuilder UiBuilder;
		[Inject] public IBalancerCmds BalancerCmds;
		[Inject] public IItemInfoProvider ItemInfoProvider;

		private UiSpine _hero;
		[Inject] public IUIRootManager UIRootManager;

		protected override void init()
		{
			base.init();
			_hero = UiBuilder.BuildSpine(View.HeroContainer, this);
			
			View.TxtHead.SetTextLink("WindowBalancer.Head", "UI");
			View.Description.SetTextLink("WindowBalancer.AwardDescr", "UI");
			View.Btn.GetText.SetTextLink("WindowBalancer.BtnGetAward", "UI");
		}
		
		protected override void enable()
		{
			base.enable();
			
			// The idle hero animation is assigned on the first enable only; later enables keep it.
			if (_hero.Data == null)
			{
				_hero.Data = new UISpineData()
				{
					AssetLink = AssetLinkProxy.GetLink( AssetLinkKeys.UIGypsy),
					AnimationName = "idle"
				};
			}
			
			View.Btn.Click.add(_clicked);
			View.Btn.SetObjectKey(UILinks.BOX_GET_BTN);
			
			View.BtnClose.Click.add(onCloseClick);
			
			SoundCmds.Play("esmeralda_open");
			
		}
		

		protected override void disable()
		{
			View.BtnClose.Click.remove(onCloseClick);
			View.Btn.Click.remove(_clicked);
			base.disable();
		}
		private void onCloseClick(PointerEventData obj)
		{
			UIRootManager.Close("BalancerWindow");
		}
		
		/// <summary>
		/// _index stays -1 until dataChanged finds an uncollected award, so clicks made before then
		/// collect nothing.
		/// </summary>
		private int _index =-1;
		private int _idBox =-1;
		
		
		void _clicked(PointerEventData obj)
		{
			if (_index >= 0)
			{
				BalancerCmds.CollectFinalAward(Data.Gid, _index);
			}
		}

		public override void dataChanged()
		{
			base.dataChanged();
			// An early return here leaves _index at its previous value, for example when there are
			// no final awards or no icon view.
			if (Data == null || !Data.HasFinalAwards || View.Icon == null)
			{
				return;
			}
			
			_index = Data.NotCollectedFinalAwardIndex;
			
			if(_index < 0)
				return;

			// The icon comes from the box info of the award's first item.
			_idBox = Data.GetFinalAward(_index).FirstItem.id;
			BoxItemInfo info =  ItemInfoProvider.getBoxInfo(_idBox);
			ItemInfoUtils.UpdateImage(View.Icon, info, "default");

		}
	}
}
