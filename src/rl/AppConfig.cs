/*
 * Fills the dependency injector with the type mappings the rest of the application is built from.
 * `configure` first makes a long flat run of `Map` calls. It then calls the private per-area
 * methods in a fixed sequence and ends by passing the injector to
 * `CmdChatFactory.setupInjections`. Each mapping either registers a class under its own type or
 * binds an interface to the class behind it. Most are marked `setSingleton`, and the rest keep
 * whatever lifetime `Map` gives by default. The only shared state is the injected `injector`
 * field, which every method writes into, so that field must be set before `configure` runs.
 */
using Mivotix.Di;
using Brirerix.analytics;
using Brirerix.analytics.cmds;
using Brirerix.app;
using Brirerix.items;
using Brirerix.logSystem;
using Brirerix.script;
using Brirerix.script.proccess;
using Brirerix.utils;
using Brirerix.cmds;
using Brirerix.controller;
using Brirerix.modules;
using Brirerix.modules.clan;
using Brirerix.modules.clan.com;
using Brirerix.modules.clan.data;
using Brirerix.modules.clan.dataProvider;
using Brirerix.modules.clan.emblems;
using Brirerix.modules.clan.infoStore;
using Brirerix.modules.clan.subscription;
using Brirerix.modules.shop;
using Brirerix.modules.party.com;
using Brirerix.modules.party.data;
using Brirerix.modules.den.data;
using Brirerix.modules.events;
using Brirerix.modules.invites;
using Brirerix.modules.labels;
using Brirerix.modules.market.data;
using Brirerix.modules.metaBots.data;
using Brirerix.modules.metaBots.cmd;
using Brirerix.modules.minitrigger;
using Brirerix.modules.notice;
using Brirerix.modules.playerInfo.com;
using Brirerix.modules.profileOptions;
using Brirerix.modules.purgatory;
using Brirerix.modules.ratings;
using Brirerix.modules.rep;
using Brirerix.modules.rep.com;
using Brirerix.modules.resource;
using Brirerix.modules.socialEvent;
using Brirerix.modules.users_area;
using Brirerix.net.bridge;
using Brirerix.net;
using Brirerix.objects;
using Brirerix.objects.cmds;
using Brirerix.objects.brirerixObject.view;
using Brirerix.social.com;
using Brirerix.social;
using Brirerix.confs;
using Brirerix.confs.info_mng;
using Brirerix.statistic.core;
using Brirerix.statistic.implementation;
using Brirerix.statistic.service;
using Brirerix.userData;
using Brirerix.controller.user;
using Brirerix.utils.appTime;
using Brirerix.confs.parsers;
using Brirerix.catalystEvent;
using Brirerix.conditions;
using Brirerix.controller.level;
using Brirerix.controller.academy;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.comps;
using Brirerix.controller.box;
using Brirerix.confs.craft;
using Brirerix.animations.view;
using Brirerix.locations;
using Brirerix.locations.cmds;
using Brirerix.controller.drop;
using Brirerix.controller.worlds;
using Brirerix.controller.balancer;
using Brirerix.controller.labels;
using Brirerix.net.sock;
using Brirerix.net.http;
using Brirerix.controller.serialCrafting;
using Brirerix.controller.parallel;
using Brirerix.controller.crafting;
using Brirerix.controller.quests;
using Brirerix.controller.flags;
using Brirerix.controller.orders;
using Brirerix.controller.pay;
using Brirerix.controller.saleBeh;
using Brirerix.controller.respObj;
using Brirerix.controller.timers;
using Brirerix.controller.mailbox;
using Brirerix.controller.plants;
using Brirerix.controller.trash;
using Brirerix.controller.farms;
using Brirerix.controller.sound;
using Brirerix.controller.serverSynchronizer;
using Brirerix.model.deploy;
using Brirerix.model.proxy.parallel;
using Brirerix.model.proxy.plant;
using Brirerix.model.balancer;
using Brirerix.model.box;
using Brirerix.model.proxy.respObj;
using Brirerix.controller.recipes;
using Brirerix.model.proxy.quests;
using Brirerix.controller.quests.tasks;
using Brirerix.modules.award;
using Brirerix.logSystem.commands;
using Brirerix.logSystem.service;
using Brirerix.logSystem.data;
using Brirerix.gui.controls.shop;
using Brirerix.inputs;
using Brirerix.inputs.cmds;
using Brirerix.modules.posting;
using Brirerix.modules.posting.cmd;
using Brirerix.modules.posting.data;
using Brirerix.modules.chat.cmd;
using Brirerix.gui.debug;
using Brirerix.marketing.core;
using Brirerix.marketing.appsFlyer;
using Brirerix.gui.utils;
using Brirerix.confs.map;
using Brirerix.confs.labels;
using Brirerix.ov.info;
using Brirerix.modules.modificator.mainMod;
using Brirerix.service;
using Brirerix.permission;
using Brirerix.confs.utils;
using Brirerix.initApp;
using Brirerix.modules.markers;
using Brirerix.modules.metaBots;
using Brirerix.modules.playerInfo;
using Brirerix.modules.party;
using Brirerix.modules.den;
using Brirerix.assets;
using Brirerix.modules.userMessages;
using Brirerix.modules.cmds;
using Brirerix.model.provider.brirerixObjectFilters;
using Brirerix.controller.hint;
using Brirerix.controller.google;
using Brirerix.metrics;
using Brirerix.metrics.net;
using Brirerix.metrics.fps;
using Brirerix.controller.utils;
using Brirerix.modules.storage.model;
using Brirerix.controller.storage;
using Brirerix.controller.pickout;
using Brirerix.controller.bubble;
using Brirerix.controller.app;
using Brirerix.script.core;
using Brirerix.controller.movement;
using Brirerix.controller.language;
using Brirerix.modules.shop.com;
using Brirerix.controller.storageCounter;
using Brirerix.controller.quests.algorithms;
using Brirerix.gui;
using Brirerix.gui.core;
using Brirerix.gui.core.animations;
using Brirerix.gui.controls;
using Brirerix.gui.controls.cmds;
using Brirerix.gameModes;
using Brirerix.gameModes.cmds;
using Brirerix.modules.resource.cmds;
using Brirerix.controller.brirerixObjects;
using Glib.cmds;
using Brirerix.modules.den.cmds;
using Brirerix.modules.events.com;
using Brirerix.model.proxy.sound;

namespace Brirerix.rl {
	/// <summary>
	/// Конфигурирование для инициализации процессов приложения.
	/// </summary>
	public class AppConfig {

		#region properties

		/// <summary>
		/// Set through the `[Inject]` attribute rather than by the constructor. Every method in
		/// this class calls `Map` on it without a null check, so if it is still null when
		/// `configure` runs, the first `Map` call throws `NullReferenceException`.
		/// </summary>
		[Inject]
		public IInjector injector;

		#endregion properties

		/// <summary>
		/// Does no work on purpose. The injector reaches this object through the field after
		/// construction, so it is still null inside the constructor and nothing can be registered
		/// here.
		/// </summary>
		public AppConfig () { }

		/// <summary>
		/// Virtual, so a subclass can override it to add or change registrations. An override that
		/// does not call `base.configure()` loses every mapping made here, including the chat ones
		/// registered at the very end. The flat list runs first, then the area methods in the order
		/// written below, then chat.
		/// </summary>
		public virtual void configure () {
			// A single-argument `Map` registers the class under its own type. The trailing
			// `setSingleton()` applies the injector's singleton lifetime to that one registration,
			// and nothing else in this class sets lifetimes.
			injector.Map(typeof(AssetLinkParser)).setSingleton();
			injector.Map(typeof(AppTimeService)).setSingleton();
			injector.Map(typeof(CalculateProccesDurationService)).setSingleton();

			// Fly-message commands and the global timer control are registered as singletons
			// alongside the formatter below. The `IGlobalTimer` interface binding appears further
			// down, separate from `GlobalTimerControl`.
			injector.Map(typeof (FlyMessageCmds)).setSingleton();
			injector.Map(typeof (CmdFlyMessage)).setSingleton();
			injector.Map(typeof (GlobalTimerControl)).setSingleton();
			
			injector.Map(typeof (ItemPointCountFormatter)).setSingleton();
			
			// The two-argument form binds the interface on the left to the class on the right, so
			// callers ask for `IGameEventsMng` and get `GameEventsMng` behind it. The same class
			// is mapped again under its own type later in this method.
			injector.Map(typeof (IGameEventsMng), typeof (GameEventsMng)).setSingleton();
			
			injector.Map(typeof (ISkipProvider), typeof (SkipProvider)).setSingleton();
			
			injector.Map(typeof(SignalMng)).setSingleton();
			
			injector.Map(typeof(ConsoleCommands)).setSingleton();
			
			// Conditions are created through `IConditionsFactory`, so code that needs a factory
			// depends on the interface, not on `ConditionsFactory` itself.
			injector.Map(typeof (IConditionsFactory), typeof (ConditionsFactory)).setSingleton();
			
			// The posting module and its state factory are singletons here. The posting parser
			// sits with the other parsers just below, and the posting commands are registered
			// without `setSingleton` in `configureCommands`.
			injector.Map(typeof (PostingModule)).setSingleton();
			injector.Map(typeof (PostingStateFactory)).setSingleton();
			
			injector.Map(typeof (SocialEventParser)).setSingleton();
			injector.Map(typeof (MetaBotParser)).setSingleton();
			injector.Map(typeof (PostingParser)).setSingleton();
			
			// Info holders for map areas, clans, reputation, objects, party, market, den,
			// modification targets, users area and labels. `IRepInfoManager` and `IGlobalTimer`
			// are bound through interfaces, the others under their own types. Their parsers are
			// registered further down in this method.
			injector.Map(typeof (MapAreaInfoManager)).setSingleton();
			injector.Map(typeof (ClansInfo)).setSingleton();
			injector.Map(typeof (IRepInfoManager), typeof (RepInfoManager)).setSingleton();
			injector.Map(typeof (IGlobalTimer), typeof (GlobalTimer)).setSingleton();
			injector.Map(typeof (BrirerixObjectProxy)).setSingleton();
			injector.Map(typeof (PartyModuleInfo)).setSingleton();
			injector.Map(typeof (MarketModuleInfo)).setSingleton();
			injector.Map(typeof (DenModuleInfo)).setSingleton();
			injector.Map(typeof (ModTargetsInfoProxy)).setSingleton();
			injector.Map(typeof (UsersAreaInfo)).setSingleton();
			injector.Map(typeof (LabelsInfo)).setSingleton();
			
			// Item info is reached through `IItemInfoProvider`, while the item access provider and
			// emblems info beside it are registered under their own class types.
			injector.Map(typeof (IItemInfoProvider), typeof (ItemInfoProvider)).setSingleton();
			
			injector.Map(typeof (ItemAccessProvider)).setSingleton();
			injector.Map(typeof (EmblemsInfo)).setSingleton();
			
			injector.Map(typeof (InfoParserGameObjectsContext)).setSingleton();
			
			injector.Map(typeof(EventsInfoManager)).setSingleton();
			injector.Map(typeof(InvitesInfoManager)).setSingleton();

			injector.Map(typeof(ObjectViewInfoManager)).setSingleton();
			
			// `GameEventsMng` is registered here under its own type, a separate key from the
			// `IGameEventsMng` binding above. Whether both keys yield one shared instance depends
			// on the injector, so changing either line can affect code that reaches the manager by
			// the other key.
			injector.Map(typeof(GameEventsMng)).setSingleton();
			// `IMainModMng` resolves to `MainModMng`. The service manager and the module manager
			// below it are plain singleton registrations under their own types.
			injector.Map(typeof(IMainModMng),typeof(MainModMng)).setSingleton();
			injector.Map(typeof (ServiceManager)).setSingleton();

			injector.Map(typeof (ItemAwardUtils)).setSingleton();
			
			injector.Map(typeof (ModulesMng)).setSingleton();
			// `IServerTime` is bound to `ServerTime`, next to `AppTimeService` registered at the
			// top of this method; the two are separate keys.
			injector.Map(typeof (IServerTime), typeof (ServerTime)).setSingleton();
			
			// The only type in this opening list of flat registrations without `setSingleton`, so
			// `ItemPointDecorator` keeps `Map`'s default lifetime while every neighbour is a
			// singleton.
			injector.Map(typeof(ItemPointDecorator));
			injector.Map(typeof (SocialManager)).setSingleton();
			injector.Map(typeof (PermissionMng)).setSingleton();
			injector.Map(typeof (AppPath)).setSingleton();
			injector.Map(typeof (ProfileOptions)).setSingleton();
			injector.Map(typeof (EventsFactory)).setSingleton();
			injector.Map(typeof (PostingModuleModel)).setSingleton();
			injector.Map(typeof (RepModule)).setSingleton();
			injector.Map(typeof (ScriptProxy)).setSingleton();
			
			injector.Map(typeof (PRestartTutorial)).setSingleton();
			
			// The player-prefs proxy and its set and get commands are all singletons, so the
			// commands and the proxy are each registered once per injector.
			injector.Map(typeof (PlayerPrefsProxy)).setSingleton();
			injector.Map(typeof (ComSetPlayerPref)).setSingleton();
			injector.Map(typeof (ComGetPlayerPrefs)).setSingleton();
			
			// Error report, user agreement, privacy policy and init-completed commands, each
			// registered as a singleton under its own type.
			injector.Map(typeof (ComSendErrorReport)).setSingleton();
			injector.Map(typeof (ComShowUserAgree)).setSingleton();
			injector.Map(typeof (ComShowPrivacyPolicy)).setSingleton();
			injector.Map(typeof (ComInitAppCompleted)).setSingleton();
			
			// Named by its full namespace, with the same class given as both key and
			// implementation.
			injector.Map(typeof (Brirerix.modules.chat.ChatModule), typeof (Brirerix.modules.chat.ChatModule)).setSingleton();
			injector.Map(typeof (MarkersMng)).setSingleton();
			
			injector.Map(typeof (SocialEventMng)).setSingleton();
			injector.Map(typeof (MinitriggerMng)).setSingleton();
			
			// Meta-bot manager as a singleton. The meta-bot step commands are registered without
			// `setSingleton` in `configureCommands`, and the meta-bot parser sits with the social
			// event and posting parsers above.
			injector.Map(typeof (MetaBotsMng)).setSingleton();
			
			injector.Map(typeof (PlayerInfoMng)).setSingleton();
			injector.Map(typeof (Purgatory)).setSingleton();
			
			injector.Map(typeof (PartyModule)).setSingleton();
			injector.Map(typeof (DenModule)).setSingleton();
			
			injector.Map(typeof (RatingsMng)).setSingleton();
			injector.Map(typeof (AwardModule)).setSingleton();
			
			// Asset loading is reached through `IAssetsLoader`. `AssetLinkParser`, registered
			// first in this method, is a separate singleton.
			injector.Map(typeof (IAssetsLoader), typeof (AssetsLoader)).setSingleton();
			// Clan manager, data subscription manager, data store and data loader are singletons
			// here. The many clan data providers and clan commands are mapped without
			// `setSingleton` in `configureCommands`.
			injector.Map(typeof (ClansMng)).setSingleton();
			injector.Map(typeof (ClanDataSubMng)).setSingleton();
			
			injector.Map(typeof (ClansDataStore)).setSingleton();
			injector.Map(typeof (ClansDataLoader)).setSingleton();
			

			injector.Map(typeof (UserMessagesMng)).setSingleton();

			injector.Map(typeof(LabelsMng)).setSingleton();

			injector.Map(typeof(UserMap)).setSingleton();
			
			// Level proxy and level commands as singletons. The level-up check and accept commands
			// themselves are in `configureCommands` without `setSingleton`.
			injector.Map(typeof (LevelsProxy)).setSingleton();
			injector.Map(typeof (LevelsCommands)).setSingleton();
			injector.Map(typeof (ItemUtils)).setSingleton();
		
			//Parsers
			injector.Map(typeof (InfoParserGameObjects)).setSingleton();


			// Every parser from here down to `InvitesInfoParser` is a singleton. The info holders
			// several of them pair with by name (market, den, users area, labels, emblems, clans)
			// were registered earlier in this method.
			injector.Map(typeof (InfoParserOV)).setSingleton();

			injector.Map(typeof(InfoParserAreas)).setSingleton();

			injector.Map(typeof(InfoParserRegions)).setSingleton();

			injector.Map(typeof (ParserReputation_Upgrades)).setSingleton();
			
			injector.Map(typeof (ItemAccessInfoParser)).setSingleton();
			
			injector.Map(typeof (MarketModuleInfoParser)).setSingleton();
			
			injector.Map(typeof (DenModuleInfoParser)).setSingleton();
			// The trigger info factory is registered among the parsers, as a singleton under its
			// own type.
			injector.Map(typeof (TriggerInfoFactory)).setSingleton();

			injector.Map(typeof (ClansParserInfo)).setSingleton();
			injector.Map(typeof (EmblemsParser)).setSingleton();
			
			injector.Map(typeof (UsersAreaInfoParser)).setSingleton();

			injector.Map(typeof(LabelsInfoParser)).setSingleton();

			injector.Map(typeof(InvitesInfoParser)).setSingleton();
			
			// Pay alarm command, notice and event managers and the invite module, each a
			// singleton. The payment types proper come later in `configuratePay`.
			injector.Map(typeof (CmdPayShowAlarm)).setSingleton();

			injector.Map(typeof(NoticeManager)).setSingleton();
			injector.Map(typeof(EventManager)).setSingleton();

			injector.Map(typeof(InviteModule)).setSingleton();

			// The module command hub and the lock and unlock module commands are singletons, as is
			// the admin controller after them.
			injector.Map(typeof (GameModuleCmds)).setSingleton();
			injector.Map(typeof (CmdLockModule)).setSingleton();
			injector.Map(typeof (CmdUnlockModule)).setSingleton();

			injector.Map(typeof(AdminController)).setSingleton();

			// Вход-выход
			
			injector.Map(typeof (IInputManager), typeof (InputManager)).setSingleton();
			// Input and world interaction are reached through interfaces: `IInputManager` just
			// above and `IGameWorldInteractive` here. The world signals and world commands beside
			// them are plain singletons.
			injector.Map(typeof (IGameWorldInteractive), typeof (GameWorldInteractive)).setSingleton();
			injector.Map(typeof (GameWorldSignals)).setSingleton();
			injector.Map(typeof(GameWorldCmds)).setSingleton();
			// Camera and world-movement commands mix lifetimes. `CmdMoveWorldPosition` is a
			// singleton, while focus, follow start and stop, inertial move and both zoom tweens
			// keep `Map`'s default lifetime.
			injector.Map(typeof (CmdFocusOnGameObject));
			injector.Map(typeof (CmdMoveWorldPosition)).setSingleton();
			injector.Map(typeof (CmdStartCameraFollowObject));
			injector.Map(typeof (CmdStopCameraFollowObject));
			// Registered only under `ICmdStartWorldInertialMove` in this file, so callers must ask
			// for the interface rather than the class.
			injector.Map(typeof (ICmdStartWorldInertialMove), typeof (CmdStartWorldInertialMove));
			injector.Map(typeof (CmdSetZoomWithTween));
			injector.Map(typeof (CmdRestoreUserZoomWithTween));

			// model.provider
			injector.Map(typeof(BrirerixObjectProvider)).setSingleton();
			// The object filter builder is registered next to the object provider just above, both
			// as singletons under their own types.
			injector.Map(typeof(BrirerixObjectFilterBuilder)).setSingleton();

			// Hint controller, hint utilities and the debug-open command close the flat list
			// before the per-area methods run.
			injector.Map(typeof(HintController)).setSingleton();
			injector.Map(typeof(HintUtils)).setSingleton();
			injector.Map(typeof(CmdOpenDebug)).setSingleton();

			// Each call below registers one feature area; all of them write into the same
			// injector. `configurateLog` and `configurateLogs` are different methods: the first
			// covers the Slack sender, application log handler and log window, the second the log
			// commands, proxy, facade and signals.
			configureCommands();
			configureNet();
			configureObjects();
			configureRecipes();
			configureLocation();
			configureResource();
			configureUI();
			configureAnimal();
			configureCrafting();
			configureParalCraft();
			configureGameModes();
			configuratePlants();
			configurateTrash();
			configurateDrop();
			configurateShop();
			configurateBalancer();
			configurateLabels();
			configurateBox();
			configurateRespObject();
			configuratePay();
			configurateLog();
			configurateAnalytics();
			configurateLocalize();
			configurateAcademy();
			configurateMovement();
			configurateScript();
			configureMediators();
			configureBubbles();
			configurePickout();
			configureStorage();
			configurateFlags();
			configurateTimers();
			configurateWorlds();
			// Sound registrations come between worlds and deploy, with the capitalised method name
			// used as it stands.
			ConfigureSound();
			configureDeploy();
			
			configureApp();
			configureOrders();
			configureQuests();
			configureUtils();
			
			configureGoogle();
			configureUser();
			
			// Lock, logs and stats follow the user group, and storage counter, mailbox and
			// marketing are the last area methods before chat.
			configurateLock();
			configurateLogs();
			configurateStat();
			
			configureStorageCounter();
			configureMailbox();
			configurateAppsFlyer();
			
			// Chat command registrations are delegated to `CmdChatFactory`, which receives this
			// same injector. This runs after every area method, as the final step of `configure`.
			CmdChatFactory.setupInjections(injector);
			
		}

		/// <summary>
		/// Marketing commands are resolved through IMarketingCmds, and AppsFlyerMarketingCmds is
		/// the implementation behind it.
		/// </summary>
		private void configurateAppsFlyer () {
			// Singleton binding, so every caller that asks for `IMarketingCmds` gets the
			// injector's singleton of this class.
			injector.Map(typeof (IMarketingCmds), typeof(AppsFlyerMarketingCmds)).setSingleton ();
		}

		/// <summary>
		/// Signals, proxy, command hub and window observer are singletons. The three message
		/// commands (load messages, get award, read message) keep `Map`'s default lifetime.
		/// </summary>
		private void configureMailbox () {
			injector.Map (typeof (MailboxSignals)).setSingleton ();
			injector.Map (typeof (MailboxProxy)).setSingleton ();
			injector.Map (typeof (MailboxCmds)).setSingleton ();
			injector.Map (typeof (CmdMailboxLoadMessages));
			injector.Map (typeof (CmdMailboxGetMessageAward));
			injector.Map (typeof (CmdMailboxReadMessage));
			injector.Map (typeof (MailboxWindowObserver)).setSingleton ();
		}

		/// <summary>
		/// `ILogCommands` is bound to `LogCommands`. The proxy, system configurator, facade and
		/// signals are registered under their own types, all as singletons.
		/// </summary>
		private void configurateLogs () {
			injector.Map (typeof (ILogCommands), typeof (LogCommands)).setSingleton ();
			injector.Map (typeof (LogProxy)).setSingleton ();
			injector.Map (typeof (LogSystemConfigurator)).setSingleton ();
			injector.Map (typeof (LogFacade)).setSingleton ();
			injector.Map (typeof (LogSignals)).setSingleton ();
		}
		
		/// <summary>
		/// `IStatCmds` resolves to `StatCmds`. The data factory, proxy and services are registered
		/// as singletons under their own types.
		/// </summary>
		private void configurateStat () {
			injector.Map (typeof (IStatCmds), typeof (StatCmds)).setSingleton ();
			injector.Map (typeof (StatDataFactory)).setSingleton ();
			injector.Map (typeof (StatProxy)).setSingleton ();
			injector.Map (typeof (StatServices)).setSingleton ();
		}
		
		/// <summary>
		/// Account-link get, save and set-status commands, two Google commands (init auth, linked
		/// account) and the user command binding, all singletons. The other Google commands are
		/// registered in `configureGoogle`, which runs just before this method.
		/// </summary>
		private void configureUser () {
			
			injector.Map (typeof (UserProxy)).setSingleton ();
			
			injector.Map (typeof (ComUserGetLinkStatus)).setSingleton ();
			injector.Map (typeof (ComUserSaveLink)).setSingleton ();
			injector.Map (typeof (ComUserSetLinkStatus)).setSingleton ();

			injector.Map (typeof (CmdInitAuthGoogle)).setSingleton ();
			
			injector.Map (typeof (CmdLinkedAccountGoogle)).setSingleton ();

			injector.Map (typeof (IUserCmds), typeof (UserCmds)).setSingleton ();
		}
		
		/// <summary>
		/// `IGoogleCmds` resolves to `GoogleCmds`. The auth, toggle, configure, validator, sign-in,
		/// sign-out and revoke-access types beside it are all singletons under their own types.
		/// </summary>
		private void configureGoogle () {
			
			injector.Map (typeof (IGoogleCmds), typeof (GoogleCmds)).setSingleton ();

			injector.Map (typeof (CmdNormalAuthGoogle)).setSingleton ();
			injector.Map (typeof (CmdToggleAccountGoogle)).setSingleton ();
			injector.Map (typeof (CmdConfigureGoogle)).setSingleton ();
			injector.Map (typeof (GoogleAccountValidator)).setSingleton ();
			injector.Map (typeof (CmdSignInGoogle)).setSingleton ();
			injector.Map (typeof (CmdSignOutGoogle)).setSingleton ();
			injector.Map (typeof (CmdRevokeAccessGoogle)).setSingleton ();
		}

		/// <summary>
		/// Metric and utility commands are bound through `IMetricCmds` and `IUtilsCmds`. The
		/// network speed meter, FPS meter, activity handler, URL and announcement window commands
		/// and the utils proxy are singletons under their own types.
		/// </summary>
		private void configureUtils () {

			injector.Map (typeof (IMetricCmds), typeof (MetricCmds)).setSingleton ();
			injector.Map (typeof (IUtilsCmds), typeof (UtilsCmds)).setSingleton ();

			injector.Map (typeof (NetSpeedMeter)).setSingleton ();
			
			injector.Map (typeof (FpsMeter)).setSingleton ();

			injector.Map (typeof (UserActivityHandler)).setSingleton ();
			
			injector.Map (typeof (CmdOpenUrl)).setSingleton ();

			injector.Map (typeof (UtilsProxy)).setSingleton ();
			
			injector.Map (typeof (CmdOpenAnonsWindow)).setSingleton ();

		}

		/// <summary>
		/// The order hub types (signals, manager, proxy, commands, data provider) and the desk and
		/// hero commands are singletons.
		/// </summary>
		private void configureOrders () {

			injector.Map (typeof (OrderSignals)).setSingleton ();
			injector.Map (typeof (OrdersMng)).setSingleton ();
			injector.Map (typeof (OrdersProxy)).setSingleton ();
			injector.Map (typeof (OrderCommands)).setSingleton ();
			injector.Map (typeof (OrdersDataProvider)).setSingleton ();
			
			injector.Map (typeof (CmdOrderOpenDesk)).setSingleton ();
			injector.Map (typeof (CmdOrderSetHero)).setSingleton ();
			
			// The order steps from here to `OrderCollectAward` keep `Map`'s default lifetime,
			// unlike every other type in this method.
			injector.Map (typeof (OrderActualRespawnTime));
			injector.Map (typeof (OrdersInit));
			injector.Map (typeof (OrderSlotActivateHandle));
			injector.Map (typeof (RequestNewOrder));
			injector.Map (typeof (OrderSkipTime));
			injector.Map (typeof (OrderPerform));
			injector.Map (typeof (OrderDecline));
			injector.Map (typeof (OrderCollectAward));
		}

		/// <summary>
		/// App context, proxy and signals, each registered as a singleton under its own type.
		/// </summary>
		private void configureApp () {
		
			injector.Map (typeof(AppContext)).setSingleton ();
			injector.Map (typeof(AppProxy)).setSingleton ();
			injector.Map (typeof(AppSignals)).setSingleton ();
		}

		/// <summary>
		/// Every type here is a singleton: the flag service, proxy, commands and signals, the show
		/// and hide commands, and one `Flags*` class per object kind (crafting, serial crafting,
		/// storage, box, farm, order, academy, and `FlagsEsmeralda`).
		/// </summary>
		private void configurateFlags () {
			injector.Map (typeof (FlagsService)).setSingleton ();
			injector.Map (typeof (FlagsProxy)).setSingleton ();
			injector.Map (typeof (FlagsCmds)).setSingleton ();
			injector.Map (typeof (FlagsSignals)).setSingleton ();
			injector.Map (typeof (ComFlagsShow)).setSingleton ();
			injector.Map (typeof (ComFlagsHide)).setSingleton ();
			injector.Map (typeof (FlagsCrafting)).setSingleton ();
			injector.Map (typeof (FlagsSerialCrafting)).setSingleton ();
			injector.Map (typeof (FlagsStorage)).setSingleton ();
			injector.Map (typeof (FlagsBox)).setSingleton ();
			injector.Map (typeof (FlagsFarm)).setSingleton ();
			injector.Map (typeof (FlagsOrder)).setSingleton ();
			
			injector.Map (typeof (FlagsAcademy)).setSingleton ();
			
			injector.Map (typeof (FlagsEsmeralda)).setSingleton ();
			
		}

		/// <summary>
		/// Storage proxy, info parser, commands and proxy provider, all singletons under their own
		/// types.
		/// </summary>
		private void configureStorage () {

			injector.Map (typeof (StorageProxy)).setSingleton ();
			injector.Map (typeof (StorageInfoParser)).setSingleton ();
			injector.Map (typeof (StorageCmds)).setSingleton ();
			injector.Map (typeof (StorageProxyProvider)).setSingleton ();
		}

		/// <summary>
		/// The pickout command hub and its show and hide commands are all singletons.
		/// </summary>
		private void configurePickout () {
			
			injector.Map (typeof (PickoutCmds)).setSingleton ();
			injector.Map (typeof (CmdHidePickout)).setSingleton ();
			injector.Map (typeof (CmdShowPickout)).setSingleton ();
			
		}

		/// <summary>
		/// The bubble command hub, the show command and the four bubble factories (base, main,
		/// balancer, academy) are singletons.
		/// </summary>
		private void configureBubbles () {
			
			injector.Map (typeof (BubbleCmds)).setSingleton ();
			injector.Map (typeof (CmdShowBubble)).setSingleton ();
			
			injector.Map (typeof (BaseBubbleFct)).setSingleton ();
			injector.Map (typeof (MainBubbleFct)).setSingleton ();
			injector.Map (typeof (BalancerBubbleFct)).setSingleton ();
			injector.Map (typeof (AcademyBubbleFct)).setSingleton ();
		}

		/// <summary>
		/// None of the mediator types here, including `BrirerixObjectMediatorBase`, is marked
		/// `setSingleton`. Each keeps `Map`'s default lifetime.
		/// </summary>
		private void configureMediators () {

			injector.Map(typeof (BrirerixObjectMediatorBase));
			
			injector.Map(typeof (BalancerMediator));
			injector.Map(typeof (BoxMediator));
			injector.Map(typeof (GnomBusyMediator));
			injector.Map(typeof (BrirerixObjectMediator));
			injector.Map(typeof (TreeMediator));
			injector.Map(typeof (PlantMediator));
			injector.Map(typeof (CraftingMediator));
			injector.Map(typeof (SerialCraftingMediator));
			injector.Map(typeof (ParalCraftMediator));
			injector.Map(typeof (OrdersMediator));
			injector.Map(typeof (FarmMediator));
			injector.Map(typeof (BuilderMediator));
			injector.Map(typeof (AcademyAwardMediator));
			injector.Map(typeof (GnomIdleMediator));
			injector.Map(typeof (FieldMediator));
			injector.Map (typeof(FocusableBrirerixObjectMediator));
			
			injector.Map (typeof (FenceMediator));

		}
		
		/// <summary>
		/// Lock command, loading-view visibility command and the `ILockCmds` binding. The
		/// `LockProxy` these relate to by name is registered in `configurateScript`, not here.
		/// </summary>
		private void configurateLock () {
			
			injector.Map(typeof(CmdLock)).setSingleton();
			injector.Map (typeof (CmdLoadingViewChangeVisible)).setSingleton ();

			injector.Map (typeof(ILockCmds), typeof(LockCmds)).setSingleton();
		}
		
		/// <summary>
		/// Script and tutorial types, all singletons. `ProccessBuilder` here, spelled with a double
		/// c, is a different type from the `ProcessBuilder` registered in `configureUI`, and both
		/// are mapped.
		/// </summary>
		private void configurateScript () {
		
			// script
			injector.Map (typeof(ProccessBuilder)).setSingleton ();
			injector.Map (typeof(ScriptCmds)).setSingleton ();
			injector.Map (typeof(CmdTutorialActivate)).setSingleton ();
			injector.Map (typeof(CmdTutorialStart)).setSingleton ();
			injector.Map (typeof(CmdTutorialRemove)).setSingleton ();
			injector.Map (typeof(TutorialPrepareService)).setSingleton();
			injector.Map (typeof (ScriptSignals)).setSingleton();
			injector.Map (typeof (ScriptUtils)).setSingleton();
			// `LockProxy` is registered in this script group rather than in `configurateLock`, as
			// a singleton.
			injector.Map (typeof(LockProxy)).setSingleton();
			injector.Map (typeof (ProccessCycle)).setSingleton();
			injector.Map (typeof (TutorialService)).setSingleton();
		}
		
		/// <summary>
		/// Movement hub, signals and proxy are singletons. The stop and object-move commands keep
		/// `Map`'s default lifetime.
		/// </summary>
		private void configurateMovement () {

			injector.Map (typeof (MovementCmds)).setSingleton ();
			injector.Map (typeof (MovementSignals)).setSingleton ();
			injector.Map (typeof (MovementProxy)).setSingleton ();
			injector.Map (typeof (CmdMovementStop));
			injector.Map (typeof (CmdMovementObject));
		}
		
		/// <summary>
		/// `IAcademyCmds` resolves to `AcademyCmds`. The proxy, provider, both parsers and signals
		/// are singletons under their own types.
		/// </summary>
		private void configurateAcademy () {
	
			injector.Map (typeof (AcademyProxy)).setSingleton ();
			injector.Map (typeof (AcademyProxyProvider)).setSingleton ();
			injector.Map (typeof (ParserAcademy)).setSingleton ();
			injector.Map (typeof (ParserAcademyUpgrade)).setSingleton ();
			injector.Map (typeof(IAcademyCmds), typeof (AcademyCmds)).setSingleton ();
			injector.Map (typeof (AcademySignals)).setSingleton ();
            // Init, activate, upgrade-item and open-box academy commands keep `Map`'s default
            // lifetime. The click, card-click, show-level and show-heart commands below are
            // singletons.
            injector.Map (typeof (ComAcademyInit));
            injector.Map (typeof (ComAcademyActivate));
            injector.Map (typeof (ComAcademyUpgradeItem));
            injector.Map (typeof (ComAcademyOpenBox));
            injector.Map (typeof (ComAcademyClick)).setSingleton ();
            injector.Map (typeof (ComAcademyCardClick)).setSingleton ();
            injector.Map (typeof (ComAcademyShowLevel)).setSingleton ();
            injector.Map (typeof (ComAcademyShowHeart)).setSingleton ();
            
            // Mediator handler and box-click command, both singletons, registered after the
            // academy commands.
            injector.Map (typeof (AcademyMediatorHandler)).setSingleton ();
            injector.Map (typeof (ComAcademyBoxClick)).setSingleton ();
		}
		
		/// <summary>
		/// Localized text proxy, provider and parser, the language proxy and signals are
		/// singletons. `ComLoadTextSource` alone keeps `Map`'s default lifetime.
		/// </summary>
		private void configurateLocalize () {

			injector.Map (typeof (LocalizeTextProxy)).setSingleton ();
			injector.Map (typeof (LocalizeTextProvider)).setSingleton ();
			injector.Map (typeof (ParserLocalizeText)).setSingleton ();

			injector.Map (typeof (LanguageProxy)).setSingleton ();

			injector.Map (typeof (LanguageSignals)).setSingleton ();

			injector.Map (typeof (ComLoadTextSource));

		}
		
		/// <summary>
		/// Sale behaviours, both parsers, the pay proxy, commands and signals are singletons. The
		/// individual payment commands that follow are mostly mapped without `setSingleton`.
		/// </summary>
		private void configuratePay () {
//			config.payment
			injector.Map (typeof (SaleBehaviorsManager)).setSingleton ();
			
			injector.Map (typeof(ParserSaleBeh)).setSingleton();
			injector.Map (typeof(ParserPay)).setSingleton();
			injector.Map (typeof (PayProxy)).setSingleton ();
			injector.Map (typeof (PayCmds)).setSingleton ();
			injector.Map (typeof (PaySignals)).setSingleton ();
			
			//commands
			
			injector.Map (typeof (ComPaymentInfoLoad));
			injector.Map (typeof (CmdInitPay));
			injector.Map (typeof (CmdPayActivate));
			injector.Map (typeof (CmdPayCheckUnprocessedPayment));
			injector.Map (typeof (CmdPayGetAction));
			// `CmdPayStopAction` is the only payment command in this method marked `setSingleton`.
			// Load, init, activate, check, get, handle, buy, Google validate and decline, and
			// transaction-complete all keep the default lifetime.
			injector.Map (typeof (CmdPayStopAction)).setSingleton ();
			injector.Map (typeof (CmdPayHandleAction));
			injector.Map (typeof (CmdPayBuy));
			injector.Map (typeof (CmdPayValidateGooglePay));
			injector.Map (typeof (CmdPayDeclineGooglePay));
			
			injector.Map (typeof (CmdShowTransactionComplete));
		}
		
		/// <summary>
		/// Slack sender command, service application log handler and log view window command, all
		/// singletons; separate from `configurateLogs`.
		/// </summary>
		private void configurateLog () {
			
			injector.Map (typeof (CmdSendToSlack)).setSingleton ();
			injector.Map (typeof (ServiceApplicationLogHandler)).setSingleton ();
			injector.Map (typeof (CmdLogViewWindow)).setSingleton ();
		}

		/// <summary>
		/// The analytics command hub and its two send commands, one named for `Brirerix` and one
		/// for `Unity`, all singletons.
		/// </summary>
		private void configurateAnalytics () {
			injector.Map (typeof(AnalyticsCmds)).setSingleton ();
			injector.Map (typeof(CmdSendAnalyticsBrirerix)).setSingleton ();
			injector.Map (typeof(CmdSendAnalyticsUnity)).setSingleton ();
		}
		
		/// <summary>
		/// Every timer type here is a singleton, including the per-timer commands (init, activate,
		/// wait time, offset, timestamp, remove, add, start) and the timers provider.
		/// </summary>
		private void configurateTimers () {
			injector.Map (typeof (TimersUidProxy)).setSingleton ();
			injector.Map (typeof (TimersProxy)).setSingleton ();
			injector.Map (typeof (TimersCmds)).setSingleton ();
			injector.Map (typeof (TimersService)).setSingleton ();

			injector.Map (typeof (TimerSignals)).setSingleton ();

			injector.Map (typeof (CmdTimersInit)).setSingleton ();
			injector.Map (typeof (CmdTimersActivate)).setSingleton ();
			injector.Map (typeof (CmdTimerSetWaitTime)).setSingleton ();
			injector.Map (typeof (CmdTimerActualOffset)).setSingleton ();
			injector.Map (typeof (CmdTimerActualTimestamp)).setSingleton ();
			injector.Map (typeof (CmdTimerRemove)).setSingleton ();
			
			injector.Map (typeof (CmdTimerAdd)).setSingleton ();
			injector.Map (typeof (CmdTimerStart)).setSingleton ();
			
			injector.Map (typeof(TimersProvider)).setSingleton ();
			
		}
		
		/// <summary>
		/// Resp hub, proxy, signals, init, add and remove time handlers, complete and click are
		/// singletons. Start, actual time, skip time and handle keep `Map`'s default lifetime.
		/// </summary>
		private void configurateRespObject () {
			injector.Map (typeof (RespObjCmds)).setSingleton ();
			injector.Map (typeof (RespObjectProxy)).setSingleton ();
			injector.Map (typeof (RespObjectSignals)).setSingleton ();
			injector.Map (typeof (CmdInitObjectResp)).setSingleton ();
			injector.Map (typeof (CmdRespObjStart));
			injector.Map (typeof (CmdRespObjActualTime));
			injector.Map (typeof (CmdRespObjSkipTime));
			injector.Map (typeof (CmdRespObjectHandle));
			injector.Map (typeof (CmdRespObjAddTimeHandler)).setSingleton ();
			injector.Map (typeof (CmdRespObjRemoveTimeHandler)).setSingleton ();
			injector.Map (typeof (CmdRespObjComplete)).setSingleton ();
			injector.Map (typeof (CmdRespClick)).setSingleton ();
		}

		/// <summary>
		/// The box time handler manager, signals, proxy and provider are singletons, and box
		/// commands are bound through `IBoxCmds`.
		/// </summary>
		private void configurateBox () {
//			moduleBox	
			injector.Map(typeof(BoxTimeHandlerManager)).setSingleton ();
			
			injector.Map (typeof(BoxSignals)).setSingleton ();
			injector.Map (typeof(BoxProxy)).setSingleton ();
			injector.Map (typeof(BoxProxyProvider)).setSingleton ();
			injector.Map (typeof(IBoxCmds), typeof(BoxCmds)).setSingleton ();

			// Init, activate, collect, force craft, skip, start craft and actual time keep the
			// default lifetime. Add task, slot click, the time-handler add and remove, show UI,
			// the info parser and the mediator handler are singletons.
			injector.Map (typeof(CmdBoxInit));
			injector.Map (typeof(CmdBoxActivate));
			injector.Map (typeof(CmdBoxAddTask)).setSingleton ();
			injector.Map (typeof(CmdBoxSlotClicked)).setSingleton ();
			injector.Map (typeof(CmdBoxCollect));
			injector.Map (typeof(CmdBoxForceCraft));
			injector.Map (typeof(CmdBoxSkip));
			injector.Map (typeof(CmdBoxStartCraft));
			injector.Map (typeof(CmdBoxActualTime));
			
			injector.Map (typeof(CmdBoxAddTimeHandler)).setSingleton ();
			injector.Map (typeof(CmdBoxRemoveTimeHandler)).setSingleton ();
			
			injector.Map (typeof (CmdBoxShowUI)).setSingleton ();
			
			injector.Map (typeof (BoxModuleInfoParser)).setSingleton ();
			
			injector.Map (typeof (BoxMediatorHandler)).setSingleton ();
		}
		
		/// <summary>
		/// `ILabelsCmds` resolves to `LabelsCmds` as a singleton, while `LabelHelpBalancer` keeps
		/// `Map`'s default lifetime.
		/// </summary>
		private void configurateLabels () {

			injector.Map(typeof (ILabelsCmds), typeof(LabelsCmds)).setSingleton();
			injector.Map (typeof(LabelHelpBalancer));
		}

		/// <summary>
		/// `IBalancerCmds` resolves to `BalancerCmds`. Only the signals, parser, proxy and provider
		/// are singletons here; every balancer step and command keeps the default lifetime.
		/// </summary>
		private void configurateBalancer () {

			//balancer
			injector.Map (typeof (IBalancerCmds), typeof (BalancerCmds)).setSingleton ();

			injector.Map (typeof(CmdBalancerInit));
			injector.Map (typeof(CmdBalancerRemoveSubscribe));
			injector.Map (typeof(CmdBalancerAddSubscribe));
			injector.Map (typeof(CmdBalancerRemove));
			injector.Map (typeof(CmdBalancerActivate));
			injector.Map (typeof(BalancerSignals)).setSingleton ();
			injector.Map (typeof (ParserBalanser)).setSingleton ();
			injector.Map (typeof (BalancerSlotAutoLoad));
			injector.Map (typeof (BalancerProxy)).setSingleton ();
			injector.Map (typeof (BalancerProvider)).setSingleton ();
			injector.Map (typeof (BalancerGetOrder));
			injector.Map (typeof (BalancerSlotLoad));
			injector.Map (typeof (BalancerCompleteOrder));
			injector.Map (typeof (BalancerActualTime));
			injector.Map (typeof (BalancerGetAward));
			
			injector.Map (typeof (BalancerCollectAward));
			
			injector.Map (typeof(CmdBalancerNoPlaceToAward));
			
			injector.Map (typeof (BalancerForceCollectAward));

			injector.Map (typeof(CmdBalancerClick));
			injector.Map (typeof(BalancerSkipTime));
		}
		
		/// <summary>
		/// Shop parser, signals, proxies, providers, commands and window observer are singletons.
		/// </summary>
		private void configurateShop () {
			//moduleShop
			
			injector.Map (typeof(ShopInfoParser)).setSingleton ();
			
			injector.Map (typeof(ShopSignals)).setSingleton ();
			injector.Map (typeof(ShopProxy)).setSingleton ();
			injector.Map (typeof(ShopNoticeProxy)).setSingleton ();
			injector.Map (typeof(ShopProxyProvider)).setSingleton ();
			injector.Map (typeof(ShopViewModelProvider)).setSingleton ();
			injector.Map (typeof(ShopCommands)).setSingleton ();
			injector.Map (typeof(ShopWindowObserver)).setSingleton ();
			
			//commands
			
			injector.Map(typeof(CmdShopOpen)).setSingleton();
			
			// Buy-struct is a singleton, while buy-items keeps the default lifetime.
			injector.Map(typeof(CmdShopBuyGoodStruct)).setSingleton();
			injector.Map(typeof(CmdShopBuyGoodItems));
			
			// Registered only through `ICmdShopRequestBuyStruct` in this file, and without
			// `setSingleton`, unlike the sort, scroll and window-state commands after it.
			injector.Map(typeof(ICmdShopRequestBuyStruct), typeof(CmdShopRequestBuyStruct));
			injector.Map(typeof(CmdShopSortGoods)).setSingleton();
			injector.Map(typeof(CmdShopScrollToGood)).setSingleton();
			injector.Map(typeof(CmdShopSetWindowState)).setSingleton();
			
		}

		/// <summary>
		/// Worlds proxy, `IWorldsCmds` binding and the enable and disable commands, all singletons.
		/// </summary>
		private void configurateWorlds () {
			
			injector.Map (typeof (WorldsProxy)).setSingleton ();

			injector.Map(typeof (IWorldsCmds), typeof (WorldsCmds)).setSingleton ();

			injector.Map (typeof (CmdWorldDisable)).setSingleton ();
			injector.Map (typeof (CmdWorldEnable)).setSingleton ();
		}

		/// <summary>
		/// `IDropCmds` resolves to `DropCmds`. `DropPlus` and `DropPlusOrderAward` keep `Map`'s
		/// default lifetime, and every other drop type in this method is a singleton.
		/// </summary>
		private void configurateDrop () {
//			drop
			injector.Map (typeof (IDropCmds), typeof (DropCmds)).setSingleton ();
			
			injector.Map (typeof (DropPlus));
			injector.Map (typeof (DropPlusOrderAward));
			
			injector.Map (typeof (DropBox)).setSingleton ();
			injector.Map (typeof (DropSignals)).setSingleton ();
			injector.Map (typeof(DropProxy)).setSingleton ();
			
			injector.Map (typeof (CmdDropFinishPosition)).setSingleton ();
			injector.Map (typeof (CmdDropMinus)).setSingleton ();
			injector.Map (typeof (DropCallDataFactory)).setSingleton ();
			injector.Map (typeof (DropFake)).setSingleton ();
			injector.Map (typeof (DropPlusItemsDataFactory)).setSingleton ();
			injector.Map (typeof(DropPlusMediatorFactory)).setSingleton ();
		}

		/// <summary>
		/// Server synchronizer, net control, `INetCmds`, `IHttpBridge`, net info and the channel
		/// init and close commands, all singletons.
		/// </summary>
		private void configureNet () {

			injector.Map (typeof (ServerSynchronizer)).setSingleton ();
			injector.Map (typeof (NetControl)).setSingleton ();
			injector.Map (typeof (INetCmds), typeof (NetCmds)).setSingleton ();
			injector.Map (typeof (IHttpBridge), typeof (HttpBridge)).setSingleton ();
			injector.Map (typeof (NetInfo)).setSingleton ();
		
			injector.Map (typeof (CmdNetInit)).setSingleton ();
			injector.Map (typeof (CmdNetCloseChannel)).setSingleton ();

			// Each `INetBridge_` interface in this method is bound to the `NetBridge_` class with
			// the same suffix, and every one is a singleton. Callers depend on the interface, so a
			// bridge class can be swapped by changing only its line here.
			injector.Map (typeof (INetBridge_Analytics), typeof (NetBridge_Analytics)).setSingleton ();
			
			injector.Map (typeof (INetBridge_Auth), typeof (NetBridge_Auth)).setSingleton ();
			injector.Map (typeof (INetBridge_Balancer), typeof (NetBridge_Balancer)).setSingleton ();
			injector.Map (typeof (INetBridge_Box), typeof (NetBridge_Box)).setSingleton ();
			injector.Map (typeof (INetBridge_Chat), typeof (NetBridge_Chat)).setSingleton ();
			injector.Map (typeof (INetBridge_Den), typeof (NetBridge_Den)).setSingleton ();
			injector.Map (typeof (INetBridge_Events), typeof (NetBridge_Events)).setSingleton ();
			injector.Map (typeof (INetBridge_Invites), typeof (NetBridge_Invites)).setSingleton ();
			injector.Map (typeof (INetBridge_Notice), typeof (NetBridge_Notice)).setSingleton ();
			injector.Map (typeof (INetBridge_Labels), typeof (NetBridge_Labels)).setSingleton ();
			injector.Map (typeof (INetBridge_Orders), typeof (NetBridge_Orders)).setSingleton ();
			injector.Map (typeof (INetBridge_Party), typeof (NetBridge_Party)).setSingleton ();
			injector.Map (typeof (INetBridge_PlayerInfo), typeof (NetBridge_PlayerInfo)).setSingleton ();
			injector.Map (typeof (INetBridge_Academy), typeof (NetBridge_Academy)).setSingleton ();
			injector.Map (typeof (INetBridge_Markers), typeof (NetBridge_Markers)).setSingleton ();
			injector.Map (typeof (INetBridge_Payment), typeof (NetBridge_Payment)).setSingleton ();
			injector.Map (typeof (INetBridge_Market), typeof (NetBridge_Market)).setSingleton ();
			injector.Map (typeof (INetBridge_Rep), typeof (NetBridge_Rep)).setSingleton ();
			injector.Map (typeof (INetBridge_MetaBots), typeof (NetBridge_MetaBots)).setSingleton ();
			injector.Map (typeof (INetBridge_UserMessages), typeof (NetBridge_UserMessages)).setSingleton ();
			injector.Map (typeof (INetBridge_Posting), typeof (NetBridge_Posting)).setSingleton ();
			injector.Map (typeof (INetBridge_Shop), typeof (NetBridge_Shop)).setSingleton ();
			injector.Map (typeof (INetBridge_UsersArea), typeof (NetBridge_UsersArea)).setSingleton ();
			injector.Map (typeof (INetBridge_Scripts), typeof (NetBridge_Scripts)).setSingleton ();
			injector.Map (typeof (INetBridge_Utils), typeof (NetBridge_Utils)).setSingleton ();
			injector.Map (typeof (INetBridge_Locations), typeof (NetBridge_Locations)).setSingleton ();
			injector.Map (typeof (INetBridge_Purgatory), typeof (NetBridge_Purgatory)).setSingleton ();
			injector.Map (typeof (INetBridge_GameObjectUtils), typeof (NetBridge_GameObjectUtils)).setSingleton ();
			injector.Map (typeof (INetBridge_Craft), typeof (NetBridge_Craft)).setSingleton ();
			injector.Map (typeof (INetBridge_ParalCraft), typeof (NetBridge_ParalCraft)).setSingleton ();
			injector.Map (typeof (INetBridge_GameObjectTrash), typeof (NetBridge_GameObjectTrash)).setSingleton ();
			injector.Map (typeof (INetBridge_GameObjectAnimal), typeof (NetBridge_GameObjectAnimal)).setSingleton ();
			injector.Map (typeof (INetBridge_GameObjectResp), typeof (NetBridge_GameObjectResp)).setSingleton ();
			injector.Map (typeof (INetBridge_GameObjectPlant), typeof (NetBridge_GameObjectPlant)).setSingleton ();
			injector.Map (typeof (INetBridge_Clans), typeof (NetBridge_Clans)).setSingleton ();
			injector.Map (typeof (INetBridge_Service), typeof (NetBridge_Service)).setSingleton ();
			injector.Map (typeof (INetBridge_SerialCraft), typeof (NetBridge_SerialCraft)).setSingleton ();
			injector.Map (typeof (INetBridge_Quests), typeof (NetBridge_Quests)).setSingleton ();
			injector.Map (typeof (INetBridge_Mailbox), typeof (NetBridge_Mailbox)).setSingleton ();
			
			// Net signals are registered last in this method, after all bridge bindings.
			injector.Map (typeof (NetSignals)).setSingleton ();
		}

		
		/// <summary>
		/// Serial crafting part: `ISerialCraftingCmds` resolves to `SerialCraftingCmds`. Buy-slot,
		/// add-task, get-product, actual time, skip time and harvest mode keep the default
		/// lifetime; the rest are singletons.
		/// </summary>
		private void configureCrafting () {
			
//			serial crafting
			injector.Map (typeof (ISerialCraftingCmds), typeof (SerialCraftingCmds)).setSingleton ();
			injector.Map (typeof (SerialCraftSignals)).setSingleton ();
			
			injector.Map (typeof (CmdSerialCraftBuySlot));
			injector.Map (typeof (CmdSerialCraftAddTask));
			injector.Map (typeof (CmdSerialCraftStartCraft)).setSingleton ();
			injector.Map (typeof (CmdSerialCraftInitObject)).setSingleton ();
			injector.Map (typeof (CmdSerialFinishCraft)).setSingleton ();
			injector.Map (typeof (CmdSerialCraftClick)).setSingleton ();
			injector.Map (typeof (SerialCraftingService)).setSingleton ();
			
			injector.Map (typeof (CmdSerialCraftStartAddTaskMode)).setSingleton ();
			injector.Map (typeof (CmdSerialCraftGetProduct));
			injector.Map (typeof (CmdSerialCraftActualTime));
			injector.Map (typeof (CmdSerialCraftSkipTime));
			
			injector.Map (typeof (CmdSerialCraftStartHarvestMode));
			
			// Regular crafting part, with its own command hub and signals as singletons. Of its
			// commands, only the add-time-handler and click commands are singletons.
			injector.Map (typeof(CraftingCmds)).setSingleton ();
			injector.Map (typeof(CraftSignals)).setSingleton ();
			// view command
			injector.Map (typeof (CmdCraftAddTask));
			injector.Map (typeof (CmdCraftHarvest));
			injector.Map (typeof (CmdCraftSkip));
			injector.Map (typeof (CmdCraftBuySlot));
			injector.Map (typeof (CmdCraftStart));
			injector.Map (typeof (CmdCraftActualTime));

			injector.Map (typeof (CmdCraftAddTimeHandler)).setSingleton ();
			injector.Map (typeof (CmdCraftFinishTask));
			
			injector.Map (typeof (CmdCraftStartAddTaskMode));
			injector.Map (typeof (CmdCraftStartHarvestMode));
			
			
			injector.Map (typeof (CmdCraftClick)).setSingleton ();
		}
		
		/// <summary>
		/// Proxy, commands, signals and service are singletons. Every command from
		/// `CmdShowParalCraftWindow` down keeps `Map`'s default lifetime.
		/// </summary>
		private void configureParalCraft () {
			injector.Map (typeof (ParalCraftProxy)).setSingleton ();
			injector.Map (typeof (ParalCraftCmds)).setSingleton ();
			injector.Map (typeof (ParalCraftSignals)).setSingleton ();
			injector.Map (typeof (ParalCraftService)).setSingleton ();
			
			injector.Map (typeof (CmdShowParalCraftWindow));
			injector.Map (typeof (CmdSlotLoadViewAnim));
			injector.Map (typeof (CmdParalCraftStartMode));
			injector.Map (typeof (CmdParalCraftHarvestMode));
			injector.Map (typeof (CmdParalCraftHarvest));
			injector.Map (typeof (CmdParalCraftStart));
			injector.Map (typeof (CmdParalCraftSkip));
			injector.Map (typeof (CmdParalCraftBuySlot));
			injector.Map (typeof (CmdParalCraftActualTime));
		}
		
		/// <summary>
		/// Storage counter commands and service are singletons. The show and close window commands
		/// keep the default lifetime.
		/// </summary>
		private void configureStorageCounter () {

			injector.Map (typeof (StorageCounterCmds)).setSingleton ();

			injector.Map (typeof (StorageCounterService)).setSingleton ();

			injector.Map (typeof (CmdShowStorageCounterWindow));
			injector.Map (typeof (CmdCloseStorageCounterWindow));
		}

		/// <summary>
		/// Quest proxy, commands, signals, service, task service builder and parsers are
		/// singletons. Init, activate, update, complete, cancel and show-target keep the default
		/// lifetime; list and quest windows, receive and notification check are singletons.
		/// </summary>
		private void configureQuests () {

			injector.Map (typeof (QuestProxy)).setSingleton ();
			injector.Map (typeof (QuestCmds)).setSingleton ();
			injector.Map (typeof (QuestSignals)).setSingleton ();
			injector.Map (typeof (QuestService)).setSingleton ();
			injector.Map (typeof (TaskServiceBuilder)).setSingleton ();
			injector.Map (typeof (ParserQuests)).setSingleton ();
			injector.Map (typeof (CmdQuestsInit));
			injector.Map (typeof (CmdShowQuestListWindow)).setSingleton ();
			injector.Map (typeof (CmdShowQuestWindow)).setSingleton ();
			injector.Map (typeof (CmdQuestsActivate));
			injector.Map (typeof (CmdQuestUpdate));
			injector.Map (typeof (CmdQuestReceive)).setSingleton ();
			injector.Map (typeof (CmdQuestComplete));
			injector.Map (typeof (CmdQuestCancel));
			injector.Map (typeof (CmdQuestCheckNotification)).setSingleton ();
			injector.Map (typeof (CmdQuestShowTargetObject));
			injector.Map (typeof(QuestViewInfoGenerator)).setSingleton();
			injector.Map (typeof(ParserQuestsView)).setSingleton();
		}

		/// <summary>
		/// `IUIRootManager` resolves to `UIRootManager`. `UIRootUtils` and `GuiSignals` are mapped
		/// with the same class as key and implementation.
		/// </summary>
		private void configureUI () {

			injector.Map (typeof (IUIRootManager), typeof (UIRootManager)).setSingleton ();
			injector.Map (typeof (UIRootUtils), typeof (UIRootUtils)).setSingleton ();

			injector.Map (typeof (UIProxy)).setSingleton ();
			
			injector.Map (typeof (GuiSignals), typeof (GuiSignals)).setSingleton ();

			injector.Map (typeof (UIUtils)).setSingleton ();
			injector.Map (typeof (UIDataUtils)).setSingleton ();
			injector.Map (typeof (UIRootMngProxy)).setSingleton ();
			injector.Map (typeof (UIBuilder)).setSingleton ();

			injector.Map (typeof (UICmds)).setSingleton ();

			// `ProcessBuilder` here is a different type from the `ProccessBuilder` in
			// `configurateScript`. It is registered with the process store and the UI asset
			// loading command as singletons.
			injector.Map (typeof (ProcessBuilder)).setSingleton ();
			injector.Map (typeof (ProcessStore)).setSingleton ();
			injector.Map (typeof (CmdFonLoadUIAssets)).setSingleton ();

			injector.Map (typeof (UIWaitActivateHandler)).setSingleton ();

			injector.Map (typeof (KeyObjectProvider)).setSingleton ();
			
			injector.Map (typeof (UIPending)).setSingleton ();

			// animations 
			injector.Map (typeof (CmdPlayUIAnim));

			// Sprite provider, behaviour builder and interactive system are singletons.
			// `CmdPlayUIAnim` above and `DndIconCtrl` at the end keep `Map`'s default lifetime.
			injector.Map (typeof (SpriteProvider)).setSingleton ();

			//-- behavior 

			injector.Map (typeof (UIBehaviorBuilder)).setSingleton ();
			
			injector.Map (typeof (UIInteractiveSystem)).setSingleton ();
			
			injector.Map (typeof(DndIconCtrl));
		}
		
		/// <summary>
		/// `IGameModeManager` resolves to `GameModeManager`. Signals and proxy are mapped with the
		/// same class as key and implementation; `CmdSetMoveModeEnabled` keeps the default
		/// lifetime.
		/// </summary>
		private void configureGameModes () {
			
			
			injector.Map (typeof (IGameModeManager), typeof (GameModeManager)).setSingleton ();
			injector.Map (typeof (GameModeSignals), typeof (GameModeSignals)).setSingleton ();
			injector.Map (typeof (GameModeProxy), typeof (GameModeProxy)).setSingleton ();

			injector.Map (typeof (GameModeCmds)).setSingleton ();
			injector.Map (typeof (CmdSetMoveModeEnabled));
			
		}

		/// <summary>
		/// Every resource type here is a singleton. Usables are reached through `IUsableManager`
		/// and resource commands through `IResourceCmds`.
		/// </summary>
		private void configureResource () {
			injector.Map (typeof (ResourceSignals)).setSingleton ();
			
			injector.Map (typeof (IUsableManager), typeof (UsableManager)).setSingleton ();
			injector.Map (typeof (ResourceProxy)).setSingleton ();
            injector.Map (typeof (ResourceProxyProvider)).setSingleton ();
			injector.Map (typeof (IResourceCmds), typeof (ResourceCmds)).setSingleton ();
			injector.Map (typeof (CmdProcessResource)).setSingleton ();
			injector.Map (typeof(CmdCheckAndBuy)).setSingleton();
            injector.Map (typeof(CmdOpenNerWindow)).setSingleton();
            injector.Map (typeof(CmdShowSellItemWindow)).setSingleton();
            injector.Map (typeof(CmdSellItem)).setSingleton();
            injector.Map (typeof(CmdApplyCountRestriction)).setSingleton();
		}
		
		/// <summary>
		/// Deploy-from-storage command, deploy utilities and proxy, all singletons. `configure`
		/// calls this after `ConfigureSound`.
		/// </summary>
		private void configureDeploy () {
			
			injector.Map (typeof (CmdDeployObjectFromStorage)).setSingleton ();
			injector.Map (typeof (DeployUtils)).setSingleton ();
			injector.Map (typeof (DeployProxy)).setSingleton ();

		}
		
		/// <summary>
		/// Every recipe type here is a singleton, including each recipe command from activate to
		/// add-waiting.
		/// </summary>
		private void configureRecipes () {

			injector.Map (typeof (RecipesCmds)).setSingleton ();
			injector.Map (typeof (RecipesSignals)).setSingleton ();
			injector.Map(typeof(RecipesProvider)).setSingleton();
			injector.Map(typeof(RecipesProxy)).setSingleton();

			injector.Map(typeof(RecipeService)).setSingleton();

			injector.Map (typeof(CmdRecipesActivate)).setSingleton();
			injector.Map (typeof(CmdRecipesInit)).setSingleton();
			injector.Map (typeof (CmdRecipeSetTimer)).setSingleton ();
			injector.Map (typeof (CmdRecipeRemoveWaiting)).setSingleton ();
			injector.Map (typeof (CmdRecipeAdd)).setSingleton ();
			injector.Map (typeof (CmdRecipeCompleteHandle)).setSingleton ();
			injector.Map (typeof (CmdRecipeStart)).setSingleton ();
			injector.Map (typeof (CmdRecipeCollect)).setSingleton ();
			injector.Map (typeof (CmdRecipeComplete)).setSingleton ();
			injector.Map (typeof (CmdRecipeActualTime)).setSingleton ();

			injector.Map (typeof (CmdRecipeAddWaiting)).setSingleton ();
		}
		
		/// <summary>
		/// Signals, commands, plant click and field click are singletons. Skip, harvest, time
		/// handler, actual time, start recipe, seed and the two mode commands keep the default
		/// lifetime.
		/// </summary>
		private void configuratePlants () {
			injector.Map (typeof (PlantSignals)).setSingleton ();
			injector.Map (typeof (PlantCmds)).setSingleton ();
			injector.Map (typeof (CmdPlantClick)).setSingleton ();
			injector.Map (typeof (CmdFieldClick)).setSingleton ();
			injector.Map (typeof (CmdPlantSkip));
			injector.Map (typeof (CmdPlantHarvest));
			injector.Map (typeof (CmdAddPlantTimeHandler));
			injector.Map (typeof (CmdPlantActualTime));
			injector.Map (typeof (CmdPlantStartRecipe));
			injector.Map (typeof (CmdSeedPlant));
			injector.Map (typeof (CmdStartPlantMode));
			injector.Map (typeof (CmdStartHarvestMode));
			// Callers ask for `IPlantInfoProxy` and receive `PlantInfoProvider`; the interface and
			// class names differ in their last word.
			injector.Map (typeof (IPlantInfoProxy), typeof (PlantInfoProvider)).setSingleton ();
		}
		
		/// <summary>
		/// Trash command hub as a singleton. The mode, harvest and click commands keep the default
		/// lifetime.
		/// </summary>
		private void configurateTrash () {
			injector.Map (typeof (TrashCmds)).setSingleton ();
			injector.Map (typeof (CmdStartTrashMode));
			injector.Map (typeof (CmdTrashHarvest));
			injector.Map (typeof (CmdTrashClick));
		}

		/// <summary>
		/// Farm and animal init commands, data provider, signals, commands, utilities and proxy are
		/// singletons. Buy, shop, feed, harvest, skip, time handler, actual time and window
		/// commands keep the default lifetime.
		/// </summary>
		private void configureAnimal () {
			injector.Map (typeof (CmdInitObjectFarm)).setSingleton ();
			injector.Map (typeof (CmdInitObjectAnimal)).setSingleton ();

			injector.Map (typeof (AnimalDataProvider)).setSingleton ();
			injector.Map (typeof (AnimalSignals)).setSingleton ();
			injector.Map (typeof (AnimalCmds)).setSingleton ();
			injector.Map (typeof (CmdBuyAnimal));
			injector.Map (typeof (CmdShowAnimalShop));
			injector.Map (typeof (CmdAnimalFeed));
			injector.Map (typeof (CmdStartAnimalFeedMode));
			injector.Map (typeof (CmdAnimalHarvest));
			injector.Map (typeof (CmdStartAnimalHarvestMode));
			injector.Map (typeof (CmdAnimalSkip));
			injector.Map (typeof (CmdAddAnimalTimeHandler));
			injector.Map (typeof (CmdAnimalActualTime));
			injector.Map (typeof (CmdShowAnimalWindow));
			injector.Map (typeof (AnimalUtils)).setSingleton();
			injector.Map (typeof (AnimalProxy)).setSingleton ();
		}
		
		/// <summary>
		/// Location module and location commands are bound through `ILocationModule` and
		/// `ILocationCmds`.
		/// </summary>
		private void configureLocation () {
//			locations
			
			injector.Map (typeof (ILocationModule), typeof (LocationModule)).setSingleton ();

			injector.Map (typeof (ILocationCmds), typeof (LocationCmds)).setSingleton ();

			injector.Map (typeof (CmdClickByArea)).setSingleton ();

			injector.Map (typeof (LocationSignals)).setSingleton ();

			// `ILocation` resolves to `Brirerix.locations.Location`, named in full, and is left
			// without `setSingleton`, unlike the module, commands and proxies around it.
			injector.Map (typeof (ILocation), typeof (Brirerix.locations.Location));
			
			injector.Map (typeof (MapAreaProvider)).setSingleton ();
			

			// Every location command from `CmdLocationSet` to `CmdSpawnVirtualObject` keeps
			// `Map`'s default lifetime. The proxies below are singletons.
			injector.Map (typeof (CmdLocationSet));
			injector.Map (typeof (CmdLocationCreateGameObjects));
			injector.Map (typeof (CmdLocationRemoveObject));
			injector.Map (typeof (CmdLocationReplaceObject));
			injector.Map (typeof (CmdLocationReplaceSeedPlant));
			injector.Map (typeof (CmdLocationReplacePlantHarvest));
			injector.Map (typeof (CmdLocationReplaceTreeHarvest));
			injector.Map (typeof (CmdLocationReplaceBuilder));
			injector.Map (typeof (CmdLocationReplaceGnomHarvest));
			injector.Map (typeof (CmdLocationReplaceRepair));
			
			injector.Map (typeof (CmdLocationAddObject));
			injector.Map (typeof (CmdLocationObjectRemoveNative));
            injector.Map (typeof (CmdLocationBuild));
            injector.Map (typeof (CmdLocationDestroy));
            injector.Map (typeof (CmdLocationScript));
            injector.Map (typeof (CmdSpawnVirtualObject));

			injector.Map (typeof (LocationsProxy)).setSingleton ();

			injector.Map (typeof (MapAreasProxy)).setSingleton ();

		}

		/// <summary>
		/// `ICraftInfoProxy`, the model and view factories, modification manager, field crops
		/// provider, object commands and fence manager are bound through interfaces; the rest are
		/// registered under their own types.
		/// </summary>
		private void configureObjects () {
			
			injector.Map (typeof (ICraftInfoProxy), typeof (CraftInfoProxy)).setSingleton ();

			injector.Map (typeof (BrirerixObjectSignals)).setSingleton ();
			injector.Map (typeof(BrirerixObjectUidService)).setSingleton();
			injector.Map(typeof (IBrirerixObjectModelFactory), typeof(BrirerixObjectModelFactory)).setSingleton ();
			injector.Map (typeof(IBrirerixObjectViewFactory), typeof (BrirerixObjectViewFactory)).setSingleton ();
			
			injector.Map(typeof (IObjectModificationManager), typeof (ObjectModificationManager)).setSingleton ();


			injector.Map (typeof (IFieldCropsModelProvider), typeof (FieldCropsModelProvider)).setSingleton ();

			injector.Map (typeof (IObjectCmds), typeof (ObjectCmds)).setSingleton ();
			
			injector.Map (typeof (CmdInitObject)).setSingleton ();
			
			// `ICmdCreateObjectView` resolves to `CmdCreateObjectView` as a singleton. Move and
			// modify below keep `Map`'s default lifetime.
			injector.Map (typeof (ICmdCreateObjectView), typeof(CmdCreateObjectView)).setSingleton ();
			injector.Map (typeof (CmdRemoveOrModify)).setSingleton ();
			injector.Map (typeof (CmdInitObjectCraft)).setSingleton ();
			injector.Map (typeof (CmdInitObjectPlant)).setSingleton ();

			injector.Map (typeof (CmdObjectClick)).setSingleton ();
			
			injector.Map (typeof (CmdShowObjectDeclineInfo)).setSingleton ();
			
			injector.Map (typeof (CmdMoveObject));
			injector.Map (typeof (CmdModifyObject));
			
			injector.Map (typeof(AnimationUpdateBehavior)).setSingleton ();
			
			injector.Map (typeof(IFenceManager), typeof(FenceManager)).setSingleton();
			
		}

		/// <summary>
		/// No type in this method is marked `setSingleton`. The groups cover level-up, frame and
		/// delay, visits and friends, reputation, party, posting, den, meta-bots, clan data
		/// providers and clan commands, players, events and social.
		/// </summary>
		private void configureCommands () {

			injector.Map (typeof (CmdCheckLevelUp));

			injector.Map (typeof (CmdCheckXP));
			injector.Map (typeof(CmdAcceptLevelUp));

			injector.Map (typeof (GetLevelUpItems));

			injector.Map (typeof (ComFrameOut));

			injector.Map (typeof (ComDelay));

			injector.Map (typeof (Com_OpenVisitScreen));
			injector.Map (typeof (Com_InitLocation));
			injector.Map (typeof (Comm_InitFriendsLabelControl));
			injector.Map (typeof (Comm_InitFriendsParty));
			injector.Map (typeof (Comm_InitFriendsAva));
			injector.Map (typeof (Comm_RemoveFriendsAva));
			
			// Reputation Module
			injector.Map (typeof (ComRepItem_Upgrade));
			injector.Map (typeof (ComRepItem_ReceiveDecor));
			injector.Map (typeof (ComRepCollectAward));
			injector.Map (typeof (ComRep_ActualizeDecor));
			injector.Map (typeof (ComRepModulePrint));
			injector.Map (typeof (ComRep_OpenMainWindow));
			injector.Map (typeof (ComRep_OpenUpgradeWindow));
			
			injector.Map (typeof (ComCalcReputation));
            injector.Map (typeof (ComOpenTerra));
             
			injector.Map (typeof (ComParty_HandleSlotFriends));
			injector.Map (typeof (ComParty_HandleSlotUser));
			injector.Map (typeof (ComParty_SelLabelSlot));
			injector.Map (typeof (ComParty_HandleSlotClanUser));
			injector.Map (typeof (ComParty_HandleUserSlotAdvanced));
			injector.Map (typeof (ComParty_ActualOrder));
			injector.Map (typeof (ComParty_ActualClanHandledSlot));
			injector.Map (typeof (ComParty_HandleClanRequest));
			
			

			injector.Map (typeof (CmdPostingGenProps));
			injector.Map (typeof (CmdPublishPosting));
			injector.Map (typeof (CmdPostingHandle));
			injector.Map (typeof (CmdPostingRequest));
			injector.Map (typeof (CmdPostingOpenWindow));
			injector.Map (typeof (CmdPostingAutoDecline));

			injector.Map (typeof (CmdDenOpen));
			injector.Map (typeof (CmdDenCollect));
			injector.Map (typeof (CmdDenHire));
			injector.Map (typeof (CmdDenBuy));
			injector.Map (typeof (CmdDenFind));
			
			injector.Map (typeof (CmdMetaBot_Initiate));
			injector.Map (typeof (CmdMetaBot_Handle));
			injector.Map (typeof (CmdMetaBot_InitSteps));
			injector.Map (typeof (CmdMetaBot_ObjStand));
			injector.Map (typeof (CmdMetaBot_ObjMove_Walk));
			injector.Map (typeof (CmdMetaBot_ObjMove_Fly));
			injector.Map (typeof (Cmd_TimeOut));
			injector.Map (typeof (CmdMetaBot_Validator));
			injector.Map (typeof (CmdMetaBot_GetHandlerStateInfo));
			injector.Map (typeof (CmdMetaBot_FindBotInfo));
			
			injector.Map (typeof (CmdRepAwardReceive));

			// Clan data providers, one class per data kind, plus the client-side providers and the
			// by-pack provider, all with the default lifetime.
			injector.Map (typeof (ClanDataProvider_Conditions));
			injector.Map (typeof (ClanDataProvider_Description));
			injector.Map (typeof (ClanDataProvider_Invites));
			injector.Map (typeof (ClanDataProvider_Users));
			injector.Map (typeof (ClanDataProvider_UsersState));
			injector.Map (typeof (ClanDataProvider_UsersStatus));
			injector.Map (typeof (ClanDataProvider_Requests));
			injector.Map (typeof (ClanDataProvider_News));
			injector.Map (typeof (ClanDataProvider_Hearts));
			injector.Map (typeof (ClanDataProvider_Reputation));
			injector.Map (typeof (ClanDataProvider_HelpRequests));
			
			injector.Map (typeof (ClanClientsDataProvider_Invites));
			injector.Map (typeof (ClanClientsDataProvider_Requests));
			injector.Map (typeof (ClanClientsDataProvider_News));
			injector.Map (typeof (ClanDataProvider_ByPackData));

			injector.Map (typeof (ClanDataProvider_UsersPack));
			injector.Map (typeof (ComClan_ChangeDescription));
			injector.Map (typeof (ComClan_Create));
			injector.Map (typeof (ComClan_Leave));
			injector.Map (typeof (ComClan_Join));
			injector.Map (typeof (ComClan_ChangeStatus));
			injector.Map (typeof (ComClan_SetStatus));
			injector.Map (typeof (ComClan_RemoveTransition));
			injector.Map (typeof (ComClan_AcceptTransition));
			injector.Map (typeof (ComClan_DeclineTransition));
			injector.Map (typeof (ComClan_SetBan));
			injector.Map (typeof (ComClan_RemoveBan));
			injector.Map (typeof (ComClan_ActualBan));
			injector.Map (typeof (ComClan_SendInvite));
			injector.Map (typeof (ComClan_RemoveInvite));
			injector.Map (typeof (ComClan_SendRequest));
			injector.Map (typeof (ComClan_RequestAccept));
			injector.Map (typeof (ComClan_RequestDecline));
			injector.Map (typeof (ComClan_GetClans));
			injector.Map (typeof (ComClan_Kick));
			
			injector.Map (typeof (ComClan_RequestAccepted));
			
			injector.Map (typeof (ComClan_DeclineInvite));
			injector.Map (typeof (ComClan_DeclineInvite_Base));

			injector.Map (typeof (ComClan_AcceptInvite));
			injector.Map (typeof (ComClan_RemoveRequest));
			injector.Map (typeof (ComClan_RemoveUserNews));
			injector.Map (typeof (ComClan_ActualHeartsModule));
			injector.Map (typeof (ComClan_HeartsGetAwards));
			
			
			injector.Map (typeof (ComClan_SetHelpAcademyRequest));
			injector.Map (typeof (ComClan_ActualHelpRequest));
			injector.Map (typeof (ComClan_CollectHelpRequest));
			injector.Map (typeof (ComClan_HandleHelpRequestAcademy));
			injector.Map (typeof (ComClan_HandleHelpRequestParty));
			injector.Map (typeof (ComClan_ActualFreeHelps));
			injector.Map (typeof (ComClan_ActualHelpRequestTime));


			injector.Map (typeof (ComClan_SetRank));
			injector.Map (typeof (ComClan_OpenWindow_Main));
			injector.Map (typeof (ComClan_OpenWindow_Create));
			injector.Map (typeof (ComClan_OpenWindow_Change));
			injector.Map (typeof (ComClan_OpenWindow_Review));
			injector.Map (typeof (ComClan_EmblemResLoader));
			injector.Map (typeof (ComClan_EmblemResLoaderAdv));
			injector.Map (typeof (ComClan_GetEmblemItem));
			injector.Map (typeof (ComClan_GetData));
			injector.Map (typeof (ComClans_GetDataPack));
			injector.Map (typeof (ComClan_GetDataPack));
			injector.Map (typeof (ComClan_GetPlayerStatus));
			injector.Map (typeof (ComClan_NewsRemove));
			
			injector.Map (typeof (ComClan_InitClanReputation));
		
			injector.Map (typeof (ComClan_SetHelpPartyRequest));
			
			injector.Map (typeof (ComPlayer_GetData));
			injector.Map (typeof (ComPlayer_GetDataPack));
			injector.Map (typeof (ComPlayers_GetDataPack));
			
			
			injector.Map (typeof (ComEvent_SpendInvite));
			injector.Map (typeof (ComEvent_SendInvite));
			injector.Map (typeof (ComEvent_Access));
			
			injector.Map (typeof (ComSocial_PersonInvite));
			injector.Map (typeof (ComSocial_LoadInfo));
			injector.Map (typeof (ComSocial_LoadAdditionalInfo));
			
		}

		
		
		
		/// <summary>
		/// Sound proxy, `ISoundCmds` binding, the activate, pause, play, resume and stop commands,
		/// parser, provider, music service, signals and both mute commands are all singletons.
		/// </summary>
		private void ConfigureSound () {
		
			injector.Map (typeof(SoundProxy)).setSingleton();
			
			injector.Map (typeof (ISoundCmds), typeof(SoundCmds)).setSingleton ();
			injector.Map (typeof(CmdSoundActivate)).setSingleton ();
			injector.Map (typeof(CmdSoundPause)).setSingleton ();
			injector.Map (typeof(CmdSoundPlay)).setSingleton ();
			injector.Map (typeof(CmdSoundResume)).setSingleton ();
			injector.Map (typeof(CmdSoundStop)).setSingleton ();
			
			injector.Map (typeof(ParserSound)).setSingleton ();
			
			injector.Map (typeof(SoundProvider)).setSingleton ();
			injector.Map (typeof(SoundMusicService)).setSingleton ();

			injector.Map (typeof(SoundSignals)).setSingleton ();

			injector.Map (typeof(CmdMuteMusic)).setSingleton ();
			injector.Map (typeof(CmdMuteSound)).setSingleton ();
		}
	}
}
