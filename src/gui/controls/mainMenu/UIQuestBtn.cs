/*
 * Quest button that opens the quest list on click and shows at most one of two notification
 * badges. Init creates both NotificationControls in the same container with different asset keys.
 * Enable subscribes to the add and check notification signals and refreshes; disable unsubscribes
 * and hides both badges. Destroy releases both controls before the base teardown.
 * updateNotification decides the badge by checking QuestProxy in a fixed priority order.
 */
using Brirerix.controller.hint;
using Brirerix.controller.quests;
using Brirerix.gui.comp.mainMenu;
using Brirerix.gui.utils;
using Brirerix.model.proxy.quests;
using Brirerix.gui.behaviours;
using UnityEngine.EventSystems;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.controls.mainMenu{
	public class UIQuestBtn : UiMediatorComposite<int, CompQuestButton> {
		
		[Inject] public HintUtils HintUtils;
		[Inject] public QuestCmds QuestCmds;
		[Inject] public QuestProxy QuestProxy;
		[Inject] public QuestSignals QuestSignals;
		[Inject] public IInjector Injector;
		
		private NotificationControl _notification1;
		private NotificationControl _notification2;

		public UIQuestBtn() {
		}

		protected override void init() {
			base.init();
			// The hint is anchored at the whole view's transform, not at the button's.
			View.Btn.HintData = HintUtils.GetTextHintData(View.transform,
				"MainMenu.Quest.hint.title", "MainMenu.Quest.hint.descr");

			// Both controls share NotifContainer; updateNotification always hides one whenever it
			// shows the other.
			_notification1 = Injector.InstantiateUnmapped<NotificationControl>();
			_notification1.Init(this, View.NotifContainer, AssetLinkKeys.UiNotif1);
			
			_notification2 =  Injector.InstantiateUnmapped<NotificationControl>();
			_notification2.Init(this, View.NotifContainer, AssetLinkKeys.UiNotif2);
		}
		
		protected override void enable() {
			base.enable();
			View.Btn.Click.add(onQuestClick);
			QuestSignals.AddNotification.add(onNofificationAdded);
			QuestSignals.CheckNotification.add(onNofificationChecked);
			
			// Quest notifications can change while disabled with no listener attached, so state is
			// re-read on each enable.
			updateNotification();
		}

		protected override void disable() {
			View.Btn.Click.remove(onQuestClick);
			QuestSignals.AddNotification.remove(onNofificationAdded);
			QuestSignals.CheckNotification.remove(onNofificationChecked);
			
			// Both badges are hidden on disable; the next enable recomputes them.
			_notification1.HideNotification();
			_notification2.HideNotification();
			
			base.disable();
		}
		
		public override void Destroy(bool destroyGameObject = true)
		{
			// The notification controls are destroyed before the base Destroy tears down the
			// mediator.
			_notification1.Destroy();
			_notification2.Destroy();
			
			base.Destroy(destroyGameObject);
		}
		
		/// <summary>
		/// Both handlers ignore their arguments and re-evaluate the whole notification state.
		/// </summary>
		private void onNofificationAdded(int questUid, QuestNotification note)
		{
			updateNotification();
		}

		private void onNofificationChecked(int questUid, QuestNotification note)
		{
			updateNotification();
		}

		/// <summary>
		/// Priority: an unchecked QuestAdded, or an unchecked TaskComplete in an incomplete quest,
		/// shows badge 1; otherwise an unchecked QuestReady shows badge 2; otherwise neither shows.
		/// For example, if QuestAdded and QuestReady are both unchecked, only badge 1 is shown.
		/// </summary>
		private void updateNotification()
		{
			if (QuestProxy.HasAnyUncheckNotification(QuestNotificationType.QuestAdded))
			{
				_notification1.ShowNotification(new NotificationData {IsIconVisible = true});
				_notification2.HideNotification();
			}
			else if (QuestProxy.HasAnyUncheckNotificationInNotCompleteQuest(QuestNotificationType.TaskComplete))
			{
				_notification1.ShowNotification(new NotificationData {IsIconVisible = true});
				_notification2.HideNotification();
			}
			else if (QuestProxy.HasAnyUncheckNotification(QuestNotificationType.QuestReady))
			{
				_notification2.ShowNotification(new NotificationData {IsIconVisible = true});
				_notification1.HideNotification();
			}
			else
			{
				_notification1.HideNotification();
				_notification2.HideNotification();
			}
		}

		void onQuestClick(PointerEventData obj) {
			QuestCmds.ShowQuestListWindow();
		}
	}
}
