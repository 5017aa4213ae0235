/*
 * Runs the options window: header and description texts, sound and music toggles, account link
 * toggles, and the error-report, legal and social buttons. init builds the child buttons and gives
 * each control an object key made of Root.UniKey plus its game object name. enable wires the
 * clicks, syncs toggle states from SoundProxy and UserProxy and subscribes to their change
 * signals; disable removes all of it. Toggle clicks only issue commands, and each toggle's
 * Selected state follows the resulting mute or link signals.
 */
using Brirerix.app;
using Brirerix.controller;
using Brirerix.controller.google;
using Brirerix.controller.sound;
using Brirerix.controller.utils;
using Brirerix.gui.comp;
using Brirerix.gui.comp.options;
using Brirerix.gui.controls.btns;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.proxy.sound;
using Brirerix.userData;
using Mivotix.Di;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.options
{
	public class UiWindowOptions : UiRootMediator<int, CompWindowOptions>
	{
		[Inject]
		public UIBuilder Builder;

		[Inject]
		public SoundSignals SoundSignals;

		[Inject]
		public SoundProxy SoundProxy;

		[Inject]
		public ISoundCmds SoundCmds;

		[Inject]
		public UserProxy UserProxy;

		[Inject]
		public IGoogleCmds GoogleCmds;

		[Inject]
		public ComSendErrorReport ComSendErrorReport;

		[Inject]
		public ComShowUserAgree ComShowUserAgree;

		[Inject]
		public ComShowPrivacyPolicy ComShowPrivacyPolicy;

		[Inject]
		public AppSignals AppSignals;

		[Inject]
		public UIInteractiveSystem InteractiveSystem;

		[Inject]
		public AppProxy AppProxy;
		
		[Inject]
		public IUtilsCmds UtilsCmds;

		/// <summary>
		/// Two-state buttons whose Selected state mirrors a link or mute setting.
		/// </summary>
		private UiSelectableStatesBtn<int> _btnFacebook;
		private UiSelectableStatesBtn<int> _btnGoogle;
		private UiSelectableStatesBtn<int> _btnMusik;
		private UiSelectableStatesBtn<int> _btnSound;

		private UiBtnText _btnSendError;
		private UiBtnText _btnUserAgree;
		private UiBtnText _btnPrivatePolicy;

		protected override void init()
		{
			base.init();

			View.Header.Data = new TextData
			{
				TextLink = "WindowOptions.Header"
			};

			string version = string.Format("{0}.{1}.{2}.{3}", 
			                               Settings.major_index, 
			                               Settings.minor_index, 
			                               Settings.revision_index, 
			                               Settings.build_index);
			View.TxtDescription.Data = LocalizeTextUtils.GetTextDataWithSimpleParams( "UI",
			                                                                           "WindowOptions.Description",
			                                                                           new object[] { version,
			                                                                           UserProxy.Gid });

			View.TxtWeAreInSocial.Data = new TextData
			{
				TextLink = "WindowOptions.Social"
			};

			_btnFacebook = Builder.BuildSelectableStatesBtn<int>(View.BtnFacebook, this,
				new TextData
				{
					TextLink = "WindowOptions.BtnFacebookOn"
				},
				new TextData
				{
					TextLink = "WindowOptions.BtnFacebookOff"
				});

			// _btnFacebook is built but left non-interactable, and its click handler only logs.
			_btnFacebook.interactable = false;

			_btnGoogle = Builder.BuildSelectableStatesBtn<int>( View.BtnGoogle, this,
				new TextData
				{
					TextLink = "WindowOptions.BtnGooglePlayOn"
				},
				new TextData
				{
					TextLink = "WindowOptions.BtnGooglePlayOff"
				});

			// The music and sound toggles get no state texts.
			_btnMusik = Builder.BuildSelectableStatesBtn<int>(View.BtnMusik, this, null, null);
			_btnSound = Builder.BuildSelectableStatesBtn<int>(View.BtnSound, this, null, null);

			_btnPrivatePolicy = Builder.BuildTextBtn(View.BtnPrivatePolicy, this);
			_btnUserAgree = Builder.BuildTextBtn(View.BtnUserAgree, this);
			// _btnUserAgree and _btnPrivatePolicy start non-interactable, although their click
			// handlers are still wired in enable.
			_btnUserAgree.View.interactable = false;
			_btnSendError = Builder.BuildTextBtn(View.BtnSendError, this);
			
			_btnPrivatePolicy.View.interactable = false;

			_btnPrivatePolicy.Data = new TextData
			{
				TextLink = "WindowOptions.BtnPrivatePolicy"
			};

			_btnSendError.Data = new TextData
			{
				TextLink = "WindowOptions.BtnSendError"
			};

			_btnUserAgree.Data = new TextData
			{
				TextLink = "WindowOptions.BtnUserAgree"
			};

			// The keys are set once here. SetInteractive reads them back through GetObjectKey, so
			// they must exist before enable runs.
			View.BtnClose.SetObjectKey(Root.UniKey + View.BtnClose.name);
			View.BtnSocialVK.SetObjectKey(Root.UniKey + View.BtnSocialVK.name);
			View.BtnSocialInsta.SetObjectKey(Root.UniKey + View.BtnSocialInsta.name);
			View.BtnSocialFacebook.SetObjectKey(Root.UniKey + View.BtnSocialFacebook.name);
			_btnMusik.SetObjectKey(Root.UniKey + _btnMusik.gameObject.name);
			_btnSound.SetObjectKey(Root.UniKey + _btnSound.gameObject.name);
			_btnFacebook.SetObjectKey(Root.UniKey + _btnFacebook.gameObject.name);
			_btnGoogle.SetObjectKey(Root.UniKey + _btnGoogle.gameObject.name);
			_btnSendError.View.SetObjectKey(Root.UniKey + _btnSendError.gameObject.name);
			_btnUserAgree.View.SetObjectKey(Root.UniKey + _btnUserAgree.gameObject.name);
			_btnPrivatePolicy.View.SetObjectKey(Root.UniKey + _btnPrivatePolicy.gameObject.name);
		}

		protected override void enable()
		{
			base.enable();
			_btnFacebook.Click.add(onFaceClick);
			_btnGoogle.Click.add(onGoogleClick);
			_btnMusik.Click.add(onMusicClick);
			_btnSound.Click.add(onSoundClick);
			_btnSendError.View.Click.add(onSendErrorClick);
			_btnUserAgree.View.Click.add(onUserAgreeClick);
			_btnPrivatePolicy.View.Click.add(onPrivatePolicyClick);
			View.BtnSocialVK.Click.add(onSocialVKClick);
			View.BtnSocialInsta.Click.add( onSocialInstaClick);
			View.BtnSocialFacebook.Click.add( onSocialFaceClick);
			
			// Toggle states are read again on every enable, because changes made while the window
			// was disabled reached no listener here.
			SetSelectedIdLinkButtons();

			_btnMusik.Selected = SoundProxy.MusicOn;
			_btnSound.Selected = SoundProxy.SoundOn;

			SoundSignals.MusicMuteChanged.add(onMusicMuteChanged);
			SoundSignals.SoundMuteChanged.add(onSoundMuteChanged);

			AppSignals.UserProxyLinkedChanged.add(OnUserProxyLinkedChanged);

			// Called after all handlers are in place; disable calls SetInteractive(false) before
			// removing them.
			SetInteractive(true);
		}

		private void onMusicMuteChanged()
		{
			_btnMusik.Selected = SoundProxy.MusicOn;
		}

		private void onSoundMuteChanged()
		{
			_btnSound.Selected = SoundProxy.SoundOn;
		}

		protected override void disable()
		{
			SetInteractive(false);
			
			_btnSendError.View.Click.remove(onSendErrorClick);
			_btnUserAgree.View.Click.remove(onUserAgreeClick);
			_btnPrivatePolicy.View.Click.remove(onPrivatePolicyClick);
			View.BtnSocialVK.Click.remove( onSocialVKClick);
			View.BtnSocialInsta.Click.remove( onSocialInstaClick);
			View.BtnSocialFacebook.Click.remove( onSocialFaceClick);
			_btnFacebook.Click.remove(onFaceClick);
			_btnGoogle.Click.remove(onGoogleClick);
			_btnMusik.Click.remove(onMusicClick);
			_btnSound.Click.remove(onSoundClick);

			SoundSignals.MusicMuteChanged.remove(onMusicMuteChanged);
			SoundSignals.SoundMuteChanged.remove(onSoundMuteChanged);
			AppSignals.UserProxyLinkedChanged.remove(OnUserProxyLinkedChanged);

			base.disable();
		}

		/// <summary>
		/// Both toggles read their state from UserProxy.GetLinkStateBoolean, each with its own
		/// fixed numeric id.
		/// </summary>
		private void SetSelectedIdLinkButtons()
		{
			_btnFacebook.Selected = UserProxy.GetLinkStateBoolean(4);
			_btnGoogle.Selected = UserProxy.GetLinkStateBoolean(20);
		}

		private void OnUserProxyLinkedChanged()
		{
			SetSelectedIdLinkButtons();
		}

		private void onSocialInstaClick( PointerEventData obj )
		{
			UtilsCmds.OpenUrl( AppProxy.SocInstagramUrl );
		}

		private void onSocialFaceClick( PointerEventData obj )
		{
			UtilsCmds.OpenUrl( AppProxy.SocFacebookUrl );
		}

		private void onSendErrorClick(PointerEventData obj)
		{
			ComSendErrorReport.execute();
		}

		private void onUserAgreeClick(PointerEventData obj)
		{
			ComShowUserAgree.execute();
		}

		private void onPrivatePolicyClick(PointerEventData obj)
		{
			ComShowPrivacyPolicy.execute();
		}

		private void onSocialVKClick( PointerEventData obj )
		{
			UtilsCmds.OpenUrl( AppProxy.SocVk );
		}

		private void onFaceClick(PointerEventData obj)
		{
			UnityEngine.Debug.Log( "onFaceClick" );
		}

		private void onGoogleClick(PointerEventData obj)
		{
			if (Settings.USE_LOG)
			{
				UnityEngine.Debug.Log("UIWindowOptions::onGoogleClick");
			}
			// Selected is not changed here; it is refreshed only by SetSelectedIdLinkButtons, on
			// enable or on UserProxyLinkedChanged.
			GoogleCmds.ToggleGoogleAccount();
		}

		private void onMusicClick(PointerEventData obj)
		{
			// MuteMusic receives MusicOn, so music on leads to MuteMusic(true) and music off to
			// MuteMusic(false); _btnMusik.Selected is updated only by onMusicMuteChanged.
			SoundCmds.MuteMusic( SoundProxy.MusicOn );
		}

		private void onSoundClick(PointerEventData obj)
		{
			// Same pattern as onMusicClick, using SoundOn and the sound toggle.
			SoundCmds.MuteSound( SoundProxy.SoundOn );
		}

		/// <summary>
		/// Covers the close, music, sound, send-error and three social buttons, seven keys in all;
		/// the link toggles and the user agreement and privacy buttons are not included.
		/// </summary>
		private void SetInteractive( bool isInteractive )
		{
			InteractiveSystem.SetInteractive( View.BtnClose.GetObjectKey(), isInteractive );
			InteractiveSystem.SetInteractive( _btnMusik.GetObjectKey(), isInteractive );
			InteractiveSystem.SetInteractive( _btnSound.GetObjectKey(), isInteractive );
			InteractiveSystem.SetInteractive( _btnSendError.View.GetObjectKey(), isInteractive );
			InteractiveSystem.SetInteractive( View.BtnSocialFacebook.GetObjectKey(), isInteractive );
			InteractiveSystem.SetInteractive( View.BtnSocialInsta.GetObjectKey(), isInteractive );
			InteractiveSystem.SetInteractive( View.BtnSocialVK.GetObjectKey(), isInteractive );
		}
	}
}
