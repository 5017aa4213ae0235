/*
 * Shows a confirm dialog built from AlarmWindowData: a localized header, a description, two button
 * captions, and accept and cancel callbacks. While enabled, UiAlarmWindow binds the OK and Cancel
 * clicks. It also registers the optional close button with the interactive system under a fixed
 * key. OK sets an accepted flag, runs OnAcceptClick and closes. Every close then passes through
 * BeforeClose, which runs OnCancelClick unless that flag is set, so Cancel, the close button and
 * any other close path all count as a cancel.
 */
using UnityEngine;
using Brirerix.gui.core;
using Brirerix.gui.comp;
using Mivotix.Di;
using UnityEngine.EventSystems;
using Brirerix.model.proxy.localizeText;


namespace Brirerix.gui.controls
{

	/// <summary>
	/// Per-open settings for the alarm window; the static fields are shared localized text keys in
	/// the UI bundle that callers can assign to the instance fields.
	/// </summary>
	public class AlarmWindowData
	{
		public TextData Description;
		public TextData Header;
		
		/// <summary>
		/// Button captions default to the generic OK and Cancel texts; callers may replace them
		/// with any TextData.
		/// </summary>
		public TextData BtnOk = WindowAlarmBtnOk;
		public TextData BtnCancel = WindowAlarmBtnCancel;
		
		public System.Action OnAcceptClick;
		public System.Action OnCancelClick;

		public static readonly TextData WindowAlarmBtnOk = new TextData { TextLink = "WindowAlarm.BtnOk", BundleKey = "UI" };
		public static readonly TextData WindowAlarmBtnCancel = new TextData { TextLink = "WindowAlarm.BtnCancel", BundleKey = "UI" };

		public static readonly TextData FullWarehouseDescription = new TextData { TextLink = "WindowFullWarehouse.Description", BundleKey = "UI" };
		public static readonly TextData FullWarehouseHeader = new TextData { TextLink = "WindowFullWarehouse.Header", BundleKey = "UI" };
		public static readonly TextData FullWarehouseBtn = new TextData { TextLink = "WindowFullWarehouse.Btn", BundleKey = "UI" };

		public static readonly TextData FullStorageDescription = new TextData { TextLink = "WindowFullStorage.Description", BundleKey = "UI" };
		public static readonly TextData FullStorageHeader = new TextData { TextLink = "WindowFullStorage.Header", BundleKey = "UI" };
		public static readonly TextData FullStorageBtn = new TextData { TextLink = "WindowFullStorage.Btn", BundleKey = "UI" };
		
		public static readonly TextData CantBuyDescription = new TextData { TextLink = "WindowCantBuy.Description", BundleKey = "UI" };
		public static readonly TextData CantBuyHeader = new TextData { TextLink = "WindowCantBuy.Header", BundleKey = "UI" };
		
		public static readonly TextData ShowCoinsDescription = new TextData { TextLink = "WindowShowCoins.Description", BundleKey = "UI" };
		public static readonly TextData ShowCoinsHeader = new TextData { TextLink = "WindowShowCoins.Header", BundleKey = "UI" };
		
		public static readonly TextData ShowDiamondsDescription = new TextData { TextLink = "WindowShowDiamonds.Description", BundleKey = "UI" };
		public static readonly TextData ShowDiamondsHeader = new TextData { TextLink = "WindowShowDiamonds.Header", BundleKey = "UI" };

		public static readonly TextData IapErrorPurchasingUnavailableDescription = new TextData { TextLink = "IapError.PurchasingUnavailable", BundleKey = "UI" };
		public static readonly TextData IapErrorNoProductsAvailableDescription = new TextData { TextLink = "IapError.NoProductsAvailable", BundleKey = "UI" };
		public static readonly TextData IapErrorAppNotKnownDescription = new TextData { TextLink = "IapError.AppNotKnown", BundleKey = "UI" };
		public static readonly TextData IapErrorHeader = new TextData { TextLink = "IapError.Header", BundleKey = "UI" };
		public static readonly TextData IapErrorBtnOk = new TextData { TextLink = "IapError.BtnOk", BundleKey = "UI" };
	}
	
    public class UiAlarmWindow : UiRootMediator<AlarmWindowData, CompAlarmWindow>
    {
    	[Inject] public UIInteractiveSystem InteractiveSystem;
    	
        /// <summary>
        /// Set only by an OK click and cleared in BeforeClose, so a reused window starts each open
        /// as not accepted.
        /// </summary>
        bool _isAccepted = false;
    	
        #region Fields with object key

        protected override void init()
        {
            base.init();
            // The close button is optional in the view; the same null check guards enable and
            // disable.
            if (View.BtnClose != null)
            {
                View.BtnClose.SetObjectKey("UiAlarmWindow._closeBtn");
            }
        }
        #endregion
        

        protected override void enable()
        {
            base.enable();
            
            View.Ok.Click.add(onOkClick);
            View.Cancel.Click.add(onCancelClick);
            if (View.BtnClose != null)
            {
                InteractiveSystem.AddInteractive(View.BtnClose.GetObjectKey());
            }
        }
        
        protected override void disable()
        {
            View.Ok.Click.remove(onOkClick);
            View.Cancel.Click.remove(onCancelClick);
            if (View.BtnClose != null)
            {
                InteractiveSystem.RemoveInteractive(View.BtnClose.GetObjectKey());
            }
            base.disable();
        }

        private void onOkClick(PointerEventData pointerEventData)
        {
            // Clicks are ignored while an animation is playing, so a click during the opening or
            // closing transition does nothing.
            if (Animations != null && Animations.InAnimation())
            {
                return;
            }
            
            // The flag must be set before Close so that BeforeClose skips the cancel callback.
            _isAccepted = true;
            Data.OnAcceptClick?.Invoke();
            Close();
        }

        private void onCancelClick(PointerEventData pointerEventData)
        {
            if (Animations != null && Animations.InAnimation())
            {
                return;
            }
            
            Close();
        }

        public override void BeforeClose()
        {
            // Runs for every close path that is not an OK click, including Cancel and the close
            // button.
            if (!_isAccepted)
            {
                Data.OnCancelClick?.Invoke();
            }
            _isAccepted = false;

            base.BeforeClose();
        }

        public override void dataChanged()
        {
            base.dataChanged();
            View.Header.Data = Data.Header;
            View.Description.Data = Data.Description;
            // Button captions take only the text link from the data and always use the UI bundle.
            View.Ok.LocalizeText.SetTextLink(Data.BtnOk.TextLink, "UI");
            View.Cancel.LocalizeText.SetTextLink(Data.BtnCancel.TextLink, "UI");
        }
    }
}
