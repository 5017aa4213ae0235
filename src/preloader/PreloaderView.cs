/*
 * Runs the preloader screen: it shows and hides the canvas, camera and event system together,
 * shows loading phases with localized text and a progress bar, and switches a message window into
 * error, update or space-required modes. Phase texts come from a LocalizeTextProvider taken from
 * the application's DI container and are cached by key until Reset. Button listeners are attached
 * when the message window enters a mode and removed on Hide, and the main button calls whatever
 * Clicked holds.
 */
using System;
using System.Collections.Generic;
using Glib.commands;
using Brirerix.app;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.provider;
using Brirerix.statistic.core.data;
using Mivotix.Di;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

namespace Brirerix.preloader
{
	public class PreloaderView : MonoBehaviour
	{
		[SerializeField]
		private TextMeshProUGUI TxtInfo;
		[SerializeField]
		private TextMeshProUGUI TxtProgress;
		[SerializeField]
		private Slider Slider;
		[SerializeField]
		private PreloaderMessageWindow _messageWindow;
		[SerializeField]
		private Canvas PreloaderCanvas;
		[SerializeField]
		private Camera PreloaderCamera;
		[SerializeField]
		private EventSystem PreloaderEventSystem;

		/// <summary>
		/// Created in Init; SetProgress and Reset check it for null, so they can run before Init.
		/// </summary>
		private PreloaderProgress _progress;
		/// <summary>
		/// Invoked by the message window's main button; OnLogInvoked sets it to reload the app.
		/// </summary>
		public Action Clicked;

		public enum States
		{
			Hidden, Showed, Errored, Update, SpaceRequired
		}

		public States State;
		/// <summary>
		/// Cache from phase key to resolved text, empty results included, so a missing translation
		/// is warned about only once per key until Reset.
		/// </summary>
		private Dictionary<string, string> _messages = new Dictionary<string, string>();
		private LocalizeTextProvider _textProvider = null;

		public void Init()
		{
			this._progress = new PreloaderProgress();
			this._progress.Init( TxtProgress, Slider );
			_messageWindow.Hide();
		}

		/// <summary>
		/// Only error log entries change the view: they set the button action to reload the app and
		/// show the code and message.
		/// </summary>
		public void OnLogInvoked( StatLogInfo info )
		{
			if ( info.IsError() )
			{
				this.Clicked = AppData.App.Reload;
				ToErrorState( info.LogCode, info.Message );
			}
		}

		/// <summary>
		/// Clearing the provider forces a fresh lookup from the DI container the next time a phase
		/// text is needed.
		/// </summary>
		public void Reset()
		{
			this._textProvider = null;
			this._messages.Clear();
			if ( this._messageWindow != null )
			{
				this._messageWindow.Hide();
			}
			if ( this._progress != null )
			{
				this._progress.Reset();
			}
		}

		public void SetProgress( ProgressPhaseKey phaseKey, float progress )
		{
			this.TxtInfo.text = GetPhaseText( phaseKey );
			if ( this._progress != null )
			{
				this._progress.SetProgress( progress );
			}
		}

		private string GetPhaseText( ProgressPhaseKey phaseKey )
		{
			// A null or empty key shows no text and is not cached.
			if ( string.IsNullOrEmpty( phaseKey.Key ) )
			{
				return string.Empty;
			}
			var key = phaseKey.Key;
			if ( _messages.ContainsKey( key ) )
			{
				return _messages[key];
			}

			string text = string.Empty;
			if ( _textProvider == null )
			{
				// The null-conditional leaves the provider null when there is no DI container; the
				// text then stays empty and the warning below fires.
				_textProvider = Brirerix.app.AppData.Application.DI?.GetInstance<LocalizeTextProvider>();
			}
			if ( _textProvider != null )
			{
				var data = new TextData()
				{
					BundleKey = "Preloader",
					TextLink = phaseKey.Key
				};
				// A phase parameter, when present, is inserted as PARAM. The cache is keyed by Key
				// alone, so the text built with the first Param is reused for that key.
				if ( !string.IsNullOrEmpty( phaseKey.Param ) )
				{
					data.SetInParam( "PARAM", phaseKey.Param );
				}
				text = _textProvider.GetText( data );
			}

			if ( string.IsNullOrEmpty( text ) )
			{
				Debug.LogWarning( string.Format( "need text in textPreloader.json by {0}", key ) );
			}

			this._messages[key] = text;
			return text;
		}

		public void Show()
		{
			this.State = States.Showed;
			// Hiding the message window here keeps an earlier error from staying over a new
			// loading screen.
			this._messageWindow.Hide();
			this.PreloaderCanvas.gameObject.SetActive( true );
			this.PreloaderCamera.gameObject.SetActive( true );
			this.PreloaderEventSystem.gameObject.SetActive( true );
		}

		public void Hide()
		{
			this.State = States.Hidden;
			this.PreloaderCanvas.gameObject.SetActive( false );
			this.PreloaderCamera.gameObject.SetActive( false );
			this.PreloaderEventSystem.gameObject.SetActive( false );
			// Dropping listeners on hide leaves no handlers on the message window buttons while
			// the screen is hidden.
			removeBtnHandles();
		}

		void removeBtnHandles()
		{
			this._messageWindow.Btn.onClick.RemoveAllListeners();
			this._messageWindow.BtnExit.onClick.RemoveAllListeners();
		}

		void addBtnHandlers()
		{
			this._messageWindow.Btn.onClick.AddListener( this.BtnErrorHandler_OnClick );
			this._messageWindow.BtnExit.onClick.AddListener( this.BtnExitHandler_OnClick );
		}

		public void ToErrorState( int errorCode, string errorMessage )
		{
			this.State = States.Errored;
			this._messageWindow.ShowError( errorCode, errorMessage );
			
			// Listeners are removed before they are added, so repeated state changes never stack
			// duplicate handlers on the buttons.
			removeBtnHandles();
			addBtnHandlers();
		}

		public void ToUpdateState()
		{
			this.State = States.Update;
			this._messageWindow.ShowToUpdate();
			
			removeBtnHandles();
			addBtnHandlers();
		}

		public void ToSpaceRequiredState()
		{
			this.State = States.SpaceRequired;
			this._messageWindow.ShowToSpaceRequired();
			
			removeBtnHandles();
			addBtnHandlers();
		}
		
		private void BtnErrorHandler_OnClick()
		{
			// With no Clicked action set, the main button does nothing.
			if ( Clicked != null )
			{
				Clicked();
			}
		}

		private void BtnExitHandler_OnClick()
		{
			Debug.Log( "PreloaderView : BtnExitHandler_OnClick()" );
			// The exit button always closes the app, whatever the current state.
			new controller.CmdCloseApp().execute();
		}
	}
}
