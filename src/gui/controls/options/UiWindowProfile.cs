/*
 * Runs the profile window that asks the user to confirm or cancel an account link and reports the
 * answer through UIProfileData.LinkConfirmCallBack. Confirm passes true, cancel passes false, and
 * closing the window any other way passes false from BeforeClose. _cancelRequestByCloseWindow,
 * reset on each enable, keeps a button answer from being followed by a second false on close.
 */
using Brirerix.gui.comp.options;
using Brirerix.gui.controls.btns;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy.localizeText;
using Mivotix.Di;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.options
{
	public class UiWindowProfile : UiRootMediator<UIProfileData, CompWindowProfile>
	{
		[Inject]
		public UIBuilder Builder;

		[Inject]
		public UIInteractiveSystem InteractiveSystem;

		private UiBtnText _btnLinkConfirm;
		private UiBtnText _btnLinkCancel;

		private bool _cancelRequestByCloseWindow = true;

		protected override void init()
		{
			base.init();

			View.Header.Data = new TextData
			{
				TextLink = "WindowProfile.Header"
			};

			_btnLinkConfirm = Builder.BuildTextBtn(View.BtnLinkConfirm, this);
			_btnLinkConfirm.Data = new TextData{ TextLink = "WindowProfile.BtnLinkConfirm" };
			_btnLinkCancel = Builder.BuildTextBtn(View.BtnLinkCancel, this);
			_btnLinkCancel.Data = new TextData{ TextLink = "WindowProfile.BtnLinkCancel" };

			View.BtnClose.SetObjectKey( "UiWindowProfile.BtnClose" );
			_btnLinkCancel.View.SetObjectKey( "UiWindowProfile.BtnCancel" );
			_btnLinkConfirm.View.SetObjectKey( "UiWindowProfile.BtnAccept" );
		}

		public override void dataChanged()
		{
			base.dataChanged();
			// DestroyFlag picks the warning text over the description, and either text gets
			// LocationLevel as its parameter, or -1 when Data is null; for example, DestroyFlag
			// true and LocationLevel 7 gives WindowProfile.Warning with 7.
			View.TxtDescription.Data = LocalizeTextUtils.GetTextDataWithSimpleParams( "UI", 
			                                                                         Data != null && Data.DestroyFlag ? "WindowProfile.Warning" :"WindowProfile.Description",
			                                                                         new object[] { Data != null ? Data.LocationLevel : -1 } );
		}

		protected override void enable()
		{
			base.enable();
			_cancelRequestByCloseWindow = true;

			_btnLinkConfirm.View.Click.add( onLinkConfirm_ClickHandler );
			_btnLinkCancel.View.Click.add( onLinkCancel_ClickHandler );

			// The object keys are set once in init, but registration with the interactive system
			// follows enable and disable.
			InteractiveSystem.AddInteractive( View.BtnClose.GetObjectKey() );
			InteractiveSystem.AddInteractive( _btnLinkCancel.View.GetObjectKey() );
			InteractiveSystem.AddInteractive( _btnLinkConfirm.View.GetObjectKey() );
		}

		protected override void disable()
		{
			_btnLinkConfirm.View.Click.remove( onLinkConfirm_ClickHandler );
			_btnLinkCancel.View.Click.remove( onLinkCancel_ClickHandler );

			InteractiveSystem.RemoveInteractive( View.BtnClose.GetObjectKey() );
			InteractiveSystem.RemoveInteractive( _btnLinkCancel.View.GetObjectKey() );
			InteractiveSystem.RemoveInteractive( _btnLinkConfirm.View.GetObjectKey() );
			base.disable();
		}

		public override void BeforeClose()
		{
			base.BeforeClose();

			// Fires only if neither button answered first, and only when a callback is present.
			if (_cancelRequestByCloseWindow && Data != null && Data.LinkConfirmCallBack != null)
			{
				Data.LinkConfirmCallBack.Invoke(false);
			}
		}

		private void onLinkConfirm_ClickHandler( PointerEventData obj )
		{
			// Cleared before Close so that BeforeClose does not send a false after this true.
			_cancelRequestByCloseWindow = false;
			if ( Data != null && Data.LinkConfirmCallBack != null )
			{
				Data.LinkConfirmCallBack.Invoke( true );
			}
			Close();
		}

		private void onLinkCancel_ClickHandler( PointerEventData obj )
		{
			// Same as confirm: the flag is cleared first so that the false is sent only once.
			_cancelRequestByCloseWindow = false;
			
			if ( Data != null && Data.LinkConfirmCallBack != null )
			{
				Data.LinkConfirmCallBack.Invoke( false );
			}
			Close();
		}
	}
}
