/*
 * Panel for the recipe being crafted. init builds its item point, skip button and timer. enable
 * hooks the skip click, which is forwarded on the shared observer together with the panel's
 * RectTransform. dataChanged shows the button, image, timer and paper when a recipe id is set and
 * hides them otherwise, resetting the timer and button data.
 */
namespace Brirerix.gui.controls.serialCrafting
{
	using EventSystems = UnityEngine.EventSystems;

	using Utils = Brirerix.utils;
	using model = Brirerix.model;
	using utils = Brirerix.gui.utils;
	using btns = Brirerix.gui.controls.btns;
	using comp = Brirerix.gui.comp.serialCrafting;

	public class UISerialCraftCurrentRecipe : UiMediatorComposite<UISerialCraftCurrentRecipeData, comp.CompSerialCraftCurrentRecipe>
	{
		[Mivotix.Di.Inject]
		public model.proxy.RecipesProxy RecipesProxy;

		[Mivotix.Di.Inject]
		public utils.UIBuilder UIBuilder;

        [Mivotix.Di.Inject]
        public Brirerix.net.IServerTime ServerTime;
        
		/// <summary>
		/// Shared with the other serial-crafting controls. It must be assigned before a skip click
		/// or a data change that carries a recipe, since both use it.
		/// </summary>
		public UISerialCraftingObserver Observer;

		private UiTimer _timer;
		private btns.UiSkipBtn _btnBuy;
		private UiItemPoint _itemPoint;

		public UISerialCraftCurrentRecipe () {}

		protected override void init()
		{
			base.init();
			_itemPoint = UIBuilder.BuildItemPoint(View.Image, this);
			_itemPoint.CountFormat = utils.ItemPointCountFormat.CURRENT_MORE_ONE;
			_btnBuy = UIBuilder.BuildSkipBtn(View.BtnSkip, this, utils.ItemPointCountFormat.CURRENT);
			_timer = UIBuilder.BuildTimer(View.Timer, this);
		}

		protected override void enable()
		{
			base.enable();
			// Without a built button nothing is subscribed; disable checks the same way before
			// unsubscribing.
			if(_btnBuy.Btn == null)
				return;
			_btnBuy.Btn.Click.add(onSkipClick);
			_btnBuy.Btn.SetObjectKey(UILinks.CRAFT_SLOT_SKIP_BTN);
		}

		protected override void disable()
		{
			if(_btnBuy.Btn != null)
				_btnBuy.Btn.Click.remove(onSkipClick);
			base.disable();
		}

		private void onSkipClick(EventSystems.PointerEventData obj)
		{
			Observer.OnSkipClicked.dispatch( View.transform as UnityEngine.RectTransform );
		}

		public override void dataChanged ()
		{
			base.dataChanged();
			if(Data != null && Data.RecipeId != -1)
			{
				Utils.GOUtils.SetActive(View.BtnSkip.gameObject, true);
				Utils.GOUtils.SetActive(View.Image.gameObject, true);
				Utils.GOUtils.SetActive(View.Timer.gameObject, true);
				Utils.GOUtils.SetActive(View.Paper.gameObject, true);
                var recipeInfo = RecipesProxy.GetRecipeInfo(Data.RecipeId);
                // Remaining time is the recipe time minus what has passed since Timestamp on the
                // server clock. For example, time 60 with 45 passed leaves 15; with 90 passed it
                // gives -30, which is clamped to 0.
                int time = recipeInfo.Time - (ServerTime.CurrentTime - Data.Timestamp);
                if(time < 0){
                    time = 0;
                }
				_timer.Data = time;
				_btnBuy.Data = new btns.SkipBtnData () { SkipId = recipeInfo.SkipId, TimeRemain = time};
				_itemPoint.Data = recipeInfo.OutputItem;
				Observer.SkipEnable = true;
			}
			else
			{
				_timer.Data = 0;
				_btnBuy.Data = null;
				Utils.GOUtils.SetActive(View.BtnSkip.gameObject, false);
				Utils.GOUtils.SetActive(View.Image.gameObject, false);
				Utils.GOUtils.SetActive(View.Timer.gameObject, false);
				Utils.GOUtils.SetActive(View.Paper.gameObject, false);
			}
		}
	}

}
