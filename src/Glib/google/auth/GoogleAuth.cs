/*
 * Runs Google sign-in, sign-out, access revocation, Play Services availability checks and session
 * validation on Android as separate operations. GoogleAuthInstance is a static singleton built by
 * Init, which creates one GoogleAuthProxy (cached clients, options, auth info, availability flag)
 * and one GoogleAuthSignals and hands both to the operations handler. Each public action fetches
 * an operation of the matching type from the handler, sets its inputs and adds it. Operations
 * derive from GoogleAuthOperationAbstract: Execute moves them to InProcess, async callbacks
 * compare keys to drop stale results, and the first Complete or Fail runs the subclass hook and
 * then OnOperationEnded. Most operations fail or skip while IsAvailble is false, so
 * UpdateAvailable has to complete before they can reach the sign-in client.
 */
namespace Brirerix.Glib.google.auth
{
	public class GoogleAuthInstance
	{
		/// <summary>
		/// Null until Init runs and set back to null by Reset, so instance methods can only be
		/// reached between those two calls.
		/// </summary>
		public static GoogleAuthInstance Instance;

		private OperationsHandler _operations;
		private GoogleAuthProxy _proxy;
		private GoogleAuthSignals _signals;

		public GoogleAuthSignals Signals { get { return _signals; } }
		public GoogleAuthProxy Proxy { get { return _proxy; } }

		private GoogleContext _googleContext;

		/// <summary>
		/// A second Init while an instance exists does nothing, so its GoogleContext is ignored
		/// until Reset has cleared the instance.
		/// </summary>
		public static void Init(GoogleContext googleContext)
		{
			if (IsInited())
				return;

			Instance = new GoogleAuthInstance();
			Instance._googleContext = googleContext;
			Instance._operations = new OperationsHandler();
			Instance._proxy = new GoogleAuthProxy();
			Instance._signals = new GoogleAuthSignals();

			// The handler holds the same proxy and signals objects that the Proxy and Signals
			// properties return.
			Instance._operations.GoogleAuthProxy = Instance._proxy;
			Instance._operations.GoogleAuthSignals = Instance._signals;
		}

		public static bool IsInited()
		{
			return Instance != null;
		}

		/// <summary>
		/// Clearing Instance last lets a later Init build a fresh set; proxy Reset disposes every
		/// cached client and clears availability and auth info, and signals Reset drops every
		/// listener.
		/// </summary>
		public static void Reset()
		{
			if (!IsInited())
				return;

			Instance._operations.Reset();
			Instance._proxy.Reset();
			Instance._signals.Reset();
			Instance = null;
		}

		public GoogleAuthInstance() { }
		/// <summary>
		/// Each In* query asks the handler whether it contains an operation of the given type.
		/// </summary>
		public bool InSignIn()
		{
			return _operations.ContainsOperation<GoogleAuthOperaitionSignIn>();
		}

		public bool InValidate()
		{
			return _operations.ContainsOperation<GoogleAuthOperationValidateStates>();
		}

		public bool InSignOut()
		{
			return _operations.ContainsOperation<GoogleAuthOperaitionSignOut>();
		}

		public bool InRevokeAccess()
		{
			return _operations.ContainsOperation<GoogleAuthOperaitionRevokeAccess>();
		}

		public bool InUpdateAvailable()
		{
			return _operations.ContainsOperation<GoogleAuthOperationUpdateAvailable>();
		}

		public void ValidateStates()
		{
			var operation = _operations.GetOperation<GoogleAuthOperationValidateStates>();
			_operations.AddOperation(operation);
		}

		public void UpdateAvailable()
		{
			var operation = _operations.GetOperation<GoogleAuthOperationUpdateAvailable>();
			_operations.AddOperation(operation);
		}

		public void RevokeAccess()
		{
			var operation = _operations.GetOperation<GoogleAuthOperaitionRevokeAccess>();
			_operations.AddOperation(operation);
		}

		public void SignOut()
		{
			var operation = _operations.GetOperation<GoogleAuthOperaitionSignOut>();
			_operations.AddOperation(operation);
		}

		/// <summary>
		/// The context lets the operation follow app focus changes; isSilent chooses between
		/// SilentSignIn and the interactive SignIn.
		/// </summary>
		public void SignIn(bool isSilent)
		{
			var operation = _operations.GetOperation<GoogleAuthOperaitionSignIn>();
			operation.IsSilent = isSilent;
			operation.GoogleContext = _googleContext;
			_operations.AddOperation(operation);
		}
	}

	/// <summary>
	/// Success and failure both dispatch OnRevokeAccess, so a listener cannot tell the outcome from
	/// the signal alone.
	/// </summary>
	class GoogleAuthOperaitionRevokeAccess : GoogleAuthOperationAbstract
	{
		int _operationKey;
		public GoogleAuthOperaitionRevokeAccess() : base()
		{ }

		protected override void complete()
		{
			Signals.OnRevokeAccess.dispatch();
		}

		protected override void fail(string failMessage)
		{
			Signals.OnRevokeAccess.dispatch();
		}

		protected override void reset()
		{
		}

		protected override void execute()
		{
			if (!Proxy.IsAvailble)
			{
				Fail("!Proxy.IsAvailble");
				return;
			}

			InitClientFull();

			if (Proxy.SignClient == null)
			{
				Fail("Proxy.SignClient == null");
				return;
			}

			// Captures the key set by Execute; Reset sets _key to 0, so a callback arriving after
			// Reset no longer matches and is ignored.
			_operationKey = _key;
			Proxy.SignClient.RevokeAccess(OnRevokeAccess);
		}

		private void OnRevokeAccess()
		{
			if (_key != _operationKey)
				return;

			Complete();
		}
	}

	/// <summary>
	/// Reuses the last signed-in account when there is one, otherwise starts silent or interactive
	/// sign-in; it then fetches the current player and stores the player id and ID token in the
	/// proxy.
	/// </summary>
	class GoogleAuthOperaitionSignIn : GoogleAuthOperationAbstract
	{
		public bool IsSilent;
		public GoogleContext GoogleContext;
		/// <summary>
		/// Number of app updates after focus returns before sign-in is retried: with 2, the second
		/// OnUpdate call after activation runs SignIn again.
		/// </summary>
		const int UpdateLimit = 2;
		int _operationKey;
		int _updateCount;
		/// <summary>
		/// Only OnSignIn sets this, so it stays -1 when the operation fails before any sign-in
		/// result or when a reused account's player fetch fails.
		/// </summary>
		int _errorCode = -1;
		string _idToken;

		public GoogleAuthOperaitionSignIn() : base()
		{ }

		protected override void complete()
		{
			Signals.SignInSucces.dispatch();
		}

		/// <summary>
		/// Auth info is cleared before dispatch, so IsAuthenticated is already false when
		/// SignInFailed listeners run.
		/// </summary>
		protected override void fail(string failMessage)
		{
			if (Proxy.UseLog)
				UnityEngine.Debug.Log(string.Format("GoogleAuthOperaitionSignIn::fail IsSilent={0} App.IsActive={1} failMessage={2}", IsSilent, AppIsActive, failMessage));

			Proxy.ResetAuthInfo();
			Signals.SignInFailed.dispatch(_errorCode, failMessage);
		}

		protected override void reset()
		{
			if (Proxy.UseLog)
				UnityEngine.Debug.Log(string.Format("GoogleAuthOperaitionSignIn::reset IsSilent={0} App.IsActive={1}", IsSilent, AppIsActive));

			// Unhooking the app events keeps an operation that was reset while waiting for focus
			// from retrying sign-in later.
			ResetAppSignal();
			_errorCode = -1;
			_idToken = string.Empty;
		}

		private void OnActiveChanged()
		{
			if (Proxy.UseLog)
				UnityEngine.Debug.Log(string.Format("GoogleAuthOperaitionSignIn::OnActiveChanged IsSilent={0} App.IsActive={1}", IsSilent, AppIsActive));

			// When the app becomes active again, sign-in is retried after UpdateLimit updates. When it goes
			// inactive, the pending update countdown is dropped.
			if (AppIsActive)
			{
				_updateCount = 0;
				App.OnUpdate.add(OnAppUpdate);
			}
			else
			{
				App.OnUpdate.remove(OnAppUpdate);
				_updateCount = 0;
			}
		}

		private void OnAppUpdate()
		{
			// The counter only grows while subscribed; OnActiveChanged sets it to 0 each time
			// focus changes, so the retry counts updates from the latest activation.
			_updateCount++;
			if (_updateCount >= UpdateLimit)
			{
				// Unsubscribes first; SignIn subscribes to OnActiveChanged again on a new attempt,
				// so handlers are not added twice.
				ResetAppSignal();
				SignIn();
			}
		}

		private void ResetAppSignal()
		{
			if (Proxy.UseLog)
				UnityEngine.Debug.Log(string.Format("GoogleAuthOperaitionSignIn::ResetAppSignal IsSilent={0} App.IsActive={1}", IsSilent, AppIsActive));

			_updateCount = 0;
			if (App != null)
			{
				App.OnActiveChanged.remove(OnActiveChanged);
				App.OnUpdate.remove(OnAppUpdate);
			}
		}

		protected override void execute()
		{
			if (!Proxy.IsAvailble)
			{
				Fail("!Proxy.IsAvailble");
				return;
			}

			InitClientFull();

			if (Proxy.SignClient == null)
			{
				Fail("Proxy.SignClient == null");
				return;
			}

			SignIn();
		}

		private void SignIn()
		{
			// Each attempt takes a fresh key, so a result from an older attempt whose key
			// differs is dropped.
			_key = GetId();
			_operationKey = _key;

			// An existing account skips the sign-in UI and goes straight to fetching the player.
			var account = SA.Android.GMS.Auth.AN_GoogleSignIn.GetLastSignedInAccount();
			if (Proxy.UseLog)
				UnityEngine.Debug.Log(string.Format("GoogleAuthOperaitionSignIn::SignIn IsSilent={0} account={1} AppIsActive={2}", IsSilent, account, AppIsActive));

			if (account == null)
			{
				// Only this branch watches focus; if the app returns to the foreground before
				// OnSignIn arrives, the retry takes a new key and the earlier attempt's result is
				// dropped.
				if (App != null)
					App.OnActiveChanged.add(OnActiveChanged);

				if (IsSilent)
					Proxy.SignClient.SilentSignIn(OnSignIn);
				else
					Proxy.SignClient.SignIn(OnSignIn);
			}
			else
			{
				OnSignInCompleted(account);
			}
		}

		private void OnSignIn(SA.Android.GMS.Auth.AN_GoogleSignInResult result)
		{
			if (Proxy.UseLog)
				UnityEngine.Debug.Log(string.Format("GoogleAuthOperaitionSignIn::OnSignIn result={0}", result));

			if (_operationKey != _key)
				return;

			// Taken before the success check, so after a successful sign-in it is the code
			// reported if the later player fetch fails.
			_errorCode = result.Error != null ? result.Error.Code : 16;
			// Unhooking before branching stops a focus change from starting a retry once a result
			// has arrived.
			ResetAppSignal();

			if (result.IsSucceeded)
				OnSignInCompleted(result.Account);
			else
				Fail(result.Error != null ? result.Error.FullMessage : "OnSignIn failed");
		}

		private void OnSignInCompleted(SA.Android.GMS.Auth.AN_GoogleSignInAccount result)
		{
			if (Proxy.UseLog)
				UnityEngine.Debug.Log(string.Format("GoogleAuthOperaitionSignIn::OnSignInCompleted result={0}", result));

			InitPlayerClient();

			// A fresh key means only the player result for this request is accepted; a later
			// SignIn retry changes the key and drops it.
			_key = GetId();
			_operationKey = _key;
			_idToken = result.GetIdToken();

			Proxy.PlayerClient.GetCurrentPlayer(OnGettedCurrentPlayer);
		}

		private void OnGettedCurrentPlayer(SA.Android.GMS.Common.AN_LinkedObjectResult<SA.Android.GMS.Games.AN_Player> result)
		{
			if (Proxy.UseLog)
				UnityEngine.Debug.Log(string.Format("GoogleAuthOperaitionSignIn::OnGettedCurrentPlayer result={0}", result));

			if (_operationKey != _key)
				return;

			if (result.IsSucceeded)
			{
				InitGamesClient();
				if (Proxy.GamesClient != null)
				{
					Proxy.GamesClient.SetViewForPopups(SA.Android.App.AN_MainActivity.Instance);
					Proxy.GamesClient.SetGravityForPopups(49);
				}

				// Auth info is stored before Complete, so SignInSucces listeners already see
				// IsAuthenticated as true.
				Proxy.SetAuthInfo(result.Data.Id, _idToken);
				Complete();
			}
			else
				Fail(result.Error != null ? result.Error.FullMessage : "OnGetCurrentPlayer failed");
		}

		/// <summary>
		/// Null when no context was given; every use checks App for null or goes through
		/// AppIsActive, which treats a missing app as inactive.
		/// </summary>
		private IApp App { get { return GoogleContext == null ? null : GoogleContext.App; } }
		private bool AppIsActive { get { return App != null && App.IsActive(); } }
	}

	/// <summary>
	/// Signs out through the sign-in client and clears local auth info on completion; fail is
	/// empty, so a failed sign-out dispatches nothing and keeps the stored GoogleId.
	/// </summary>
	class GoogleAuthOperaitionSignOut : GoogleAuthOperationAbstract
	{
		int _operationKey;
		public GoogleAuthOperaitionSignOut() : base() { }

		protected override void complete()
		{
			Proxy.ResetAuthInfo();
			Signals.SignOut.dispatch();
		}

		protected override void fail(string failMessage)
		{
		}

		protected override void reset()
		{
		}

		protected override void execute()
		{
			if (!Proxy.IsAvailble)
			{
				Fail("!Proxy.IsAvailble");
				return;
			}

			InitClientFull();

			// The player client is disposed even when the operation then fails for lack of a
			// sign-in client; InitPlayerClient creates a new one on the next sign-in or
			// validation.
			if (Proxy.PlayerClient != null)
			{
				Proxy.PlayerClient.Dispose();
				Proxy.PlayerClient = null;
			}
			if (Proxy.SignClient == null)
			{
				Fail("Proxy.SignClient == null");
				return;
			}

			_operationKey = _key;
			Proxy.SignClient.SignOut(OnSignOut);
		}

		private void OnSignOut()
		{
			if (_key != _operationKey)
				return;

			Complete();
		}
	}

	/// <summary>
	/// The only operation that sets IsAvailble to true; both outcomes dispatch AvailableUpdated,
	/// and listeners then read IsAvailble.
	/// </summary>
	class GoogleAuthOperationUpdateAvailable : GoogleAuthOperationAbstract
	{
		public GoogleAuthOperationUpdateAvailable() : base()
		{ }

		protected override void complete()
		{
			Proxy.IsAvailble = true;
			Signals.AvailableUpdated.dispatch();
		}

		protected override void fail(string failMessage)
		{
			Proxy.IsAvailble = false;
			Signals.AvailableUpdated.dispatch();
		}

		protected override void reset()
		{
		}

		protected override void execute()
		{
			// Stays -1 when the availability call throws, so that path always fails with the
			// exception message and stack trace; only a response of 0 completes, and any other
			// value fails with a message that includes it.
			int responce = -1;
			string errorMessage = null;

			try
			{
				responce = SA.Android.GMS.Common.AN_GoogleApiAvailability.IsGooglePlayServicesAvailable();
			}
			catch (System.Exception exception)
			{
				errorMessage = string.Format("{0}\n{1}", exception.Message, exception.StackTrace);
			}

			if (responce == 0)
			{
				Complete();
				return;
			}

			errorMessage = string.IsNullOrEmpty(errorMessage) ? string.Format("GooglePlayServices is not available responce={0}", responce) : errorMessage;
			Fail(errorMessage);
		}
	}

	/// <summary>
	/// Checks that a stored session still has a platform account and a readable current player;
	/// when unavailable or not authenticated there is nothing to check, and it completes at once.
	/// </summary>
	class GoogleAuthOperationValidateStates : GoogleAuthOperationAbstract
	{
		public GoogleAuthOperationValidateStates() : base()
		{ }

		protected override void complete()
		{
			Signals.OnValidate.dispatch();
		}

		protected override void fail(string failMessage)
		{
		}

		protected override void reset()
		{
		}

		protected override void execute()
		{
			if (!Proxy.IsAvailble || !Proxy.IsAuthenticated)
			{
				Complete();
				return;
			}

			SA.Android.GMS.Auth.AN_GoogleSignInAccount account = SA.Android.GMS.Auth.AN_GoogleSignIn.GetLastSignedInAccount();
			// A lost platform account is handled as a local sign-out rather than as a failure, so
			// OnValidate still fires afterwards.
			if (account == null)
			{
				SignOut("AN_GoogleSignIn.GetLastSignedInAccount()==null");
				return;
			}

			if (Proxy.UseLog)
				UnityEngine.Debug.Log(string.Format("GoogleAuthOperationValidateStates::execute id={0}", account.GetId()));

			InitPlayerClient();
			if (Proxy.PlayerClient != null)
				Proxy.PlayerClient.GetCurrentPlayer(OnCurrentPlayerGetted);
			else
				SignOut("Proxy.PlayerClient==null");
		}

		private void OnCurrentPlayerGetted(SA.Android.GMS.Common.AN_LinkedObjectResult<SA.Android.GMS.Games.AN_Player> result)
		{
			if (Proxy.UseLog)
				UnityEngine.Debug.Log(string.Format("GoogleAuthOperationValidateStates::OnCurrentPlayerGetted"));

			if (result == null || !result.IsSucceeded)
			{
				SignOut("result == null || !result.IsSucceeded");
				return;
			}

			Complete();
		}

		/// <summary>
		/// Never calls the sign-in client: it clears auth info, dispatches SignOut, then completes,
		/// so listeners get SignOut before OnValidate.
		/// </summary>
		private void SignOut(string message)
		{
			if (Proxy.UseLog)
				UnityEngine.Debug.Log(string.Format("GoogleAuthOperationValidateStates::SignOut message={0}", message));
			Proxy.ResetAuthInfo();
			Signals.SignOut.dispatch();
			Complete();
		}
	}

	/// <summary>
	/// State runs Reseted, then InProcess through Execute, then OnComplete or OnFailed through the
	/// first Complete or Fail; only Reset returns it to Reseted, and Execute throws in any other
	/// state, so a finished operation must be reset before it runs again.
	/// </summary>
	abstract class GoogleAuthOperationAbstract
	{
		public GoogleAuthProxy Proxy;
		public GoogleAuthSignals Signals;
		/// <summary>
		/// Invoked once when the operation ends and then cleared; Complete and Fail call it without
		/// a null check, so it has to be assigned before either runs.
		/// </summary>
		public System.Action OnOperationEnded;
		private States _state = States.Reseted;
		/// <summary>
		/// A static counter shared by every operation type; GetId returns 1, 2, 3 and so on, so a
		/// key taken from it never equals the 0 that Reset writes.
		/// </summary>
		private static int _c = 0;
		protected int _key;

		protected GoogleAuthOperationAbstract()
		{ }

		protected int GetId()
		{
			_c++;
			return _c;
		}

		public bool InProcess()
		{
			return _state == States.InProcess;
		}

		public bool IsComplete()
		{
			return _state == States.OnComplete;
		}

		public bool IsFailed()
		{
			return _state == States.OnFailed;
		}

		public void Execute()
		{
			if (_state != States.Reseted)
				throw new System.ArgumentException(string.Format("{0}!=States.Reseted", _state));

			if (Proxy.UseLog)
				UnityEngine.Debug.Log(string.Format("{0}::Execute", this));

			_key = GetId();
			_state = States.InProcess;
			execute();
		}

		/// <summary>
		/// The guard lets only the first Complete or Fail take effect while InProcess; later calls
		/// and calls after Reset are ignored, and state changes before the hook so any Complete or
		/// Fail made inside it is ignored as well.
		/// </summary>
		protected void Complete()
		{
			if (_state != GoogleAuthOperationAbstract.States.InProcess)
				return;

			if (Proxy.UseLog)
				UnityEngine.Debug.Log(string.Format("{0}::Complete", this));

			_state = GoogleAuthOperationAbstract.States.OnComplete;
			complete();
			// Cleared before the call, so a callback that resets and re-executes this operation
			// can assign a new handler without it being wiped.
			var operationEnded = OnOperationEnded;
			OnOperationEnded = null;
			operationEnded();
		}

		protected void Fail(string failMessage)
		{
			if (_state != GoogleAuthOperationAbstract.States.InProcess)
				return;

			if (Proxy.UseLog)
				UnityEngine.Debug.LogWarning(string.Format("{0}::Fail failMessage={1}", this, failMessage));

			_state = GoogleAuthOperationAbstract.States.OnFailed;
			fail(failMessage);
			var operationEnded = OnOperationEnded;
			OnOperationEnded = null;
			operationEnded();
		}

		/// <summary>
		/// Setting the key to 0 makes pending callbacks stop matching and dropping the end handler
		/// detaches the caller before the subclass reset runs; an operation already in Reseted is
		/// left as it is.
		/// </summary>
		public void Reset()
		{
			if (_state == States.Reseted)
				return;

			_key = 0;
			_state = States.Reseted;
			OnOperationEnded = null;
			reset();
		}

		/// <summary>
		/// Builder, Options and SignClient are built once and cached on the proxy until its Reset;
		/// InitOptions and InitSignInClient throw when the previous step is missing, which is why
		/// InitClientFull runs them in this order.
		/// </summary>
		protected void InitBuilder()
		{
			if (Proxy.Builder != null)
				return;

			var builder = new SA.Android.GMS.Auth.AN_GoogleSignInOptions.Builder(Proxy.ConfigurationOptions);

			// An ID token is requested only when WebClientId is non-empty.
			if (!string.IsNullOrEmpty(Proxy.WebClientId))
				builder.RequestIdToken(Proxy.WebClientId);

			// Each scope is requested in turn; by default Scopes holds a single GAMES scope.
			if (Proxy.Scopes != null)
				foreach (SA.Android.GMS.Common.AN_Scope scope in Proxy.Scopes)
					builder.RequestScope(scope);

			Proxy.Builder = builder;
		}

		protected void InitOptions()
		{
			if (Proxy.Options != null)
				return;
			if (Proxy.Builder == null)
				throw new System.Exception("Proxy.Builder==null!");

			Proxy.Options = Proxy.Builder.Build();
		}

		protected void InitSignInClient()
		{
			if (Proxy.SignClient != null)
				return;

			if (Proxy.Options == null)
				throw new System.Exception("Proxy.Options==null!");

			Proxy.SignClient = SA.Android.GMS.Auth.AN_GoogleSignIn.GetClient(Proxy.Options);
		}

		protected void InitPlayerClient()
		{
			if (Proxy.PlayerClient != null)
				return;

			Proxy.PlayerClient = SA.Android.GMS.Games.AN_Games.GetPlayersClient();
		}

		protected void InitGamesClient()
		{
			if (Proxy.GamesClient != null)
				return;

			Proxy.GamesClient = SA.Android.GMS.Games.AN_Games.GetGamesClient();
		}

		protected void InitClientFull()
		{
			InitBuilder();
			InitOptions();
			InitSignInClient();
		}

		protected abstract void complete();
		protected abstract void fail(string failMessage);
		protected abstract void reset();
		protected abstract void execute();

		private enum States
		{
			InProcess,
			OnComplete,
			OnFailed,
			Reseted
		}
	}

	/// <summary>
	/// State shared by all operations: lazily created native clients, the options used to build
	/// them, the availability flag, logging switch and the signed-in player's id and token.
	/// </summary>
	public class GoogleAuthProxy
	{
		internal SA.Android.GMS.Auth.AN_GoogleSignInOptions.Builder Builder;
		internal SA.Android.GMS.Auth.AN_GoogleSignInOptions Options;
		internal SA.Android.GMS.Auth.AN_GoogleSignInClient SignClient;
		internal SA.Android.GMS.Games.AN_PlayersClient PlayerClient;
		internal SA.Android.GMS.Games.AN_GamesClient GamesClient;
		public int ConfigurationOptions;
		public string WebClientId = "YOUR_WEB_CLIENT_ID.apps.googleusercontent.com";
		public SA.Android.GMS.Common.AN_Scope[] Scopes = new SA.Android.GMS.Common.AN_Scope[] { new SA.Android.GMS.Common.AN_Scope(SA.Android.GMS.Common.AN_Scopes.GAMES) };

		public string GoogleId;
		public string Token;
		public bool UseLog;

		public bool IsAvailble;

		/// <summary>
		/// Depends only on GoogleId, so a stored id with an empty token still counts as
		/// authenticated.
		/// </summary>
		public bool IsAuthenticated { get { return !string.IsNullOrEmpty(GoogleId); } }

		/// <summary>
		/// Each cached client is disposed and nulled so the next operation rebuilds it, and
		/// availability is cleared, so UpdateAvailable has to complete again before other
		/// operations reach the sign-in client.
		/// </summary>
		internal void Reset()
		{
			IsAvailble = false;

			if (Builder != null)
			{
				Builder.Dispose();
				Builder = null;
			}

			if (Options != null)
			{
				Options.Dispose();
				Options = null;
			}

			if (SignClient != null)
			{
				SignClient.Dispose();
				SignClient = null;
			}

			if (PlayerClient != null)
			{
				PlayerClient.Dispose();
				PlayerClient = null;
			}

			if (GamesClient != null)
			{
				GamesClient.Dispose();
				GamesClient = null;
			}

			ResetAuthInfo();
		}

		public void SetAuthInfo(string googleId, string tocken)
		{
			GoogleId = googleId;
			Token = tocken;
		}

		public void ResetAuthInfo()
		{
			GoogleId = null;
			Token = null;
		}
	}

	public class GoogleAuthSignals
	{
		public org.osflash.signals.Signal SignInSucces = new org.osflash.signals.Signal();
		public org.osflash.signals.Signal<int, string> SignInFailed = new org.osflash.signals.Signal<int, string>();
		public org.osflash.signals.Signal SignOut = new org.osflash.signals.Signal();
		public org.osflash.signals.Signal AvailableUpdated = new org.osflash.signals.Signal();
		public org.osflash.signals.Signal OnRevokeAccess = new org.osflash.signals.Signal();
		public org.osflash.signals.Signal OnValidate = new org.osflash.signals.Signal();

		/// <summary>
		/// Removes every listener, so subscribers kept from before a reset are no longer called.
		/// </summary>
		internal void Reset()
		{
			SignInSucces.removeAll();
			SignInFailed.removeAll();
			SignOut.removeAll();
			AvailableUpdated.removeAll();
			OnRevokeAccess.removeAll();
			OnValidate.removeAll();
		}
	}
}
