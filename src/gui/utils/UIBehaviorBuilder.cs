/*
 * Builds UI behaviours, lets the shared Injector fill their injected members, configures each one
 * against the mediator or state machine passed in, and registers it with that owner before
 * returning it. Most builders follow one order: create, inject, set plain fields, call
 * Configurate, then AddBehavior. A few set fields after registration or skip Configurate.
 * BuildStateMachine and AddUIState work as a pair: the machine must exist and be attached to its
 * parent before states are added to it. The class keeps no state besides its two injected members.
 */
using System;
using Brirerix.app;
using Brirerix.controller.behaviors;
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.gui.behaviours;
using Brirerix.gui.comp;
using Brirerix.gui.comp.list;
using Brirerix.gui.controls;
using Brirerix.gui.controls.lists;
using Brirerix.Glib.utils;
using Mivotix.Di;
using UnityEngine;
using Brirerix.gui.comp.bubble;
using Brirerix.model.proxy.localizeText;
using Brirerix.gui.controls.bubble;
using Brirerix.gui.controls.academy;
using Brirerix.gui.controls.btns;
using Brirerix.gui.comp.academy;
using Brirerix.gui.controls.mainMenu;



namespace Brirerix.gui.utils
{
	public class UIBehaviorBuilder
	{
		/// <summary>
		/// Every Build method uses this to create or inject its behaviour, so it must be filled in
		/// before any of them runs.
		/// </summary>
		[Inject] public IInjector Injector;
		/// <summary>
		/// Only BuildTaskTransition reads this, to hand AppSignals.Update to the tick dispatcher it
		/// creates.
		/// </summary>
		[Inject] public AppSignals AppSignals;

		public UIBehaviorBuilder()
		{
		}
		/// <summary>
		/// The observer is made with new and injected explicitly, so its injected members are set
		/// before Configurate binds it to the mediator, list and listener.
		/// </summary>
		public UIListVisibleItemsObserver<TListElementModel, TElementView, TListView> BuildListVisibleItemsObserver<TListElementModel, TElementView, TListView>(IUIMediator mediator, UiListView<TListElementModel, TElementView, TListView> list, UIListVisibleItemsObserver.IListener listener) where TListView : CompListView where TElementView : Component
		{ 
			UIListVisibleItemsObserver<TListElementModel, TElementView, TListView> bhv = new UIListVisibleItemsObserver<TListElementModel, TElementView, TListView>();

			Injector.InjectInto(bhv);

			bhv.Configurate(mediator, list, listener);

			mediator.AddBehavior(bhv);

			return bhv;
		}

		/// <summary>
		/// The view container goes through the constructor, so the behaviour is made with new and
		/// injected afterwards. noticeType, noticeTargetId and autoUpdate are set before
		/// Configurate, so configuration sees them. noticeTargetId is -1 when the caller omits it.
		/// </summary>
		public gui.behaviours.UIShopNoticeBehaviour BuildShopNoticeBehaviour(IUIMediator mediator, GameObject viewContainer, bool autoUpdate, UIShopNoticeBehaviour.NoticeType noticeType, int noticeTargetId = -1)
		{
			var behavior = new gui.behaviours.UIShopNoticeBehaviour(viewContainer);
			Injector.InjectInto(behavior);
			behavior.noticeType  = noticeType;
			behavior.noticeTargetId = noticeTargetId;
			behavior.autoUpdate = autoUpdate;
			behavior.Configurate(mediator);
			mediator.AddBehavior(behavior);
			return behavior;
		}

		public gui.behaviours.UIMailboxNoticeBehaviour BuildMailboxNoticeBehaviour(IUIMediator mediator, GameObject viewContainer)
		{
			var behavior = new gui.behaviours.UIMailboxNoticeBehaviour(viewContainer);
			Injector.InjectInto(behavior);
			behavior.Configurate(mediator);
			mediator.AddBehavior(behavior);
			return behavior;
		}

		/// <summary>
		/// UpdateAction and useViewProxy are assigned before Configurate, so they are in place when
		/// the behaviour configures itself. useViewProxy stays true unless the caller passes false.
		/// </summary>
		public UIBehaviorResourceUpdater BuildResourceUpdater(IUIMediator mediator , Action<int, bool> updateCallback , bool useViewProxy = true)
		{
			var behavior = Injector.InstantiateUnmapped<UIBehaviorResourceUpdater>();
			behavior.UpdateAction = updateCallback;
			behavior.useViewProxy = useViewProxy;
			behavior.Configurate(mediator);
			mediator.AddBehavior(behavior);
			return behavior;
		}

		/// <summary>
		/// A null parent is rejected up front. Parent is assigned before Init, and the machine is
		/// added to the parent after Init. With defaultAnimTransition left true, a
		/// StateTransitionUIAnim is added as a transition; false adds none here.
		/// </summary>
		public StateMachine BuildStateMachine(IUiMediatorComposite parent, bool defaultAnimTransition = true)
		{
			if (parent == null)
				throw new ArgumentNullException("parent==null");

			StateMachine bhv = Injector.InstantiateUnmapped<StateMachine>();
			bhv.Parent = parent;
			bhv.Init();
			parent.AddBehavior(bhv);

			if (defaultAnimTransition)
			{
				StateTransitionUIAnim animTransition = Injector.InstantiateUnmapped<StateTransitionUIAnim>();
				bhv.AddTransition(animTransition);
			}

			return bhv;
		}

		/// <summary>
		/// A null machine, a null mediator, or a null or empty key each throw before anything is
		/// created. The state is configured with the mediator and either the explicit parent or,
		/// when that is null, the machine's Parent as set by BuildStateMachine. Only the machine
		/// holds the state; it is not added as a behaviour anywhere.
		/// </summary>
		public void AddUIState(StateMachine stateMachine ,string stateKey, IUIMediator mediator, IUiMediatorComposite parent = null)
		{
			if (stateMachine == null)
				throw new ArgumentNullException("stateMachine==null");

			if (mediator == null)
				throw new ArgumentNullException("mediator==null");

			if (String.IsNullOrEmpty(stateKey))
				throw new ArgumentNullException("stateKey IsNullOrEmpty");

			StateUIMediator state = Injector.InstantiateUnmapped<StateUIMediator>();
			state.Configurate(mediator, parent != null ? parent : stateMachine.Parent);
			stateMachine.AddState(stateKey, state);
		}

		public UIToGameObjectPositionBehavior BuildUIToGameObjectPositionBehavior(IUIMediator mediator)
		{
			UIToGameObjectPositionBehavior bhv = Injector.InstantiateUnmapped<UIToGameObjectPositionBehavior>();
			bhv.Configurate(mediator);
			mediator.AddBehavior(bhv);
			return bhv;
		}

		public UIFlagPosition BuildFlagPosition(IUIMediator mediator)
		{
			UIFlagPosition bhv = Injector.InstantiateUnmapped<UIFlagPosition>();
			bhv.Configurate(mediator);
			mediator.AddBehavior(bhv);
			return bhv;
		}

		/// <summary>
		/// Configurate runs only when the instance is also a UIBehavior. Any other CustomBehavior
		/// is registered unconfigured.
		/// </summary>
		public T BuildBehavior<T>(IUIMediator mediator) where T: CustomBehavior
		{
			T bhv = Injector.InstantiateUnmapped<T>();
			if ((bhv as UIBehavior) != null)
			{
				(bhv as UIBehavior).Configurate(mediator);
			}
				
			mediator.AddBehavior(bhv);
			return bhv;
		}

		/// <summary>
		/// Each task transition gets its own AppTickDispatcher driven by the app-wide Update
		/// signal. No Configurate call is made.
		/// </summary>
		public T BuildTaskTransition<T>(IUIMediator mediator) where T: controller.behaviors.taskTransitions.TransitionsBehavior
		{
			T bhv = Injector.InstantiateUnmapped<T>();
			AppTickDispatcher td = new AppTickDispatcher() { UpdateSignal = AppSignals.Update };
			bhv.TickDispatcher = td;

			mediator.AddBehavior(bhv);
			return bhv;
		}

		public UIBehaviorCloseByStageClick BuildCloseByStageClick(IUiRootMediator mediator)
		{
			UIBehaviorCloseByStageClick bhv = Injector.InstantiateUnmapped<UIBehaviorCloseByStageClick>();
			bhv.Configurate(mediator);
			mediator.AddBehavior(bhv);
			return bhv;
		}

		public UIBehaviorCloseByMapMove BuildCloseByMapMove(IUiRootMediator mediator)
		{
			UIBehaviorCloseByMapMove bhv = Injector.InstantiateUnmapped<UIBehaviorCloseByMapMove>();
			bhv.Configurate(mediator);
			mediator.AddBehavior(bhv);
			return bhv;
		}

		public UIBehaviorCloseByWindowOpen BuildUIBehaviorCloseByWindowOpen(IUiRootMediator mediator)
		{
			UIBehaviorCloseByWindowOpen bhv = Injector.InstantiateUnmapped<UIBehaviorCloseByWindowOpen>();
			bhv.Configurate(mediator);
			mediator.AddBehavior(bhv);
			return bhv;
		}

		/// <summary>
		/// Btn is assigned after both Configurate and AddBehavior, so neither step can rely on the
		/// button being set.
		/// </summary>
		public UIBehaviorObjectClicker BuildUIBehaviorObjectClicker(IUiRootMediator mediator, GameButton btn)
		{
			UIBehaviorObjectClicker bhv = Injector.InstantiateUnmapped<UIBehaviorObjectClicker>();
			bhv.Configurate(mediator);
			mediator.AddBehavior(bhv);
			bhv.Btn = btn;
			return bhv;
		}


		public UIBehaviorHintPosition BuildHintPosition(RectTransform trueSize, IUIMediator mediator, comp.hint.CompArrows8 arrows)
		{
			UIBehaviorHintPosition bhv = Injector.InstantiateUnmapped<UIBehaviorHintPosition>();
			bhv.Configurate(trueSize, mediator, arrows);
			mediator.AddBehavior(bhv);
			return bhv;
		}

		/// <summary>
		/// The handler itself receives the behaviour through AddBehavior, so whatever implements
		/// IHandler is also its owner. BuildBtnDND works the same way.
		/// </summary>
		public UIListDragAndDropBehaviour BuildListDND(UIListDragAndDropBehaviour.IHandler mediator, IListViewComp list)
		{
			UIListDragAndDropBehaviour bhv = Injector.InstantiateUnmapped<UIListDragAndDropBehaviour>();
			bhv.Configurate(mediator, list);
			mediator.AddBehavior(bhv);
			return bhv;
		}

		public UIBtnDragAndDropBehaviour BuildBtnDND(UIBtnDragAndDropBehaviour.IHandler mediator, GameButton btn)
		{
			UIBtnDragAndDropBehaviour bhv = Injector.InstantiateUnmapped<UIBtnDragAndDropBehaviour>();
			bhv.Configurate(mediator, btn);
			mediator.AddBehavior(bhv);
			return bhv;
		}

		public UIBrirerixObjUsedBehavior BuildBrirerixObjUsedBehavior(IUIMediator mediator)
		{
			UIBrirerixObjUsedBehavior bhv = Injector.InstantiateUnmapped<UIBrirerixObjUsedBehavior>();
			mediator.AddBehavior(bhv);
			return bhv;
		}
	}
}
