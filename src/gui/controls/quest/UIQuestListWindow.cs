/*
 * Two windows for quests. UIQuestListWindow shows Data.QuestList as a grid padded with nulls to at
 * least six cells. It rebuilds the grid whenever a quest is added or completed, and a click on a
 * real entry passes that quest's uid to QuestCmds.ShowQuestWindow. Each cell, UIQuestRenderer,
 * picks an EMPTY, NORMAL or READY sub-view from whether the quest is null and whether it can be
 * completed; the sub-views may play an animation when the quest has an unchecked notification.
 * UIQuestWindow takes a quest uid, looks the quest up in QuestProxy and shows its tasks, awards
 * and hero, with left and right paging and a complete button.
 */
using System.Collections.Generic;
using System.Linq;
using Glib.utils;
using Brirerix.controller.quests;
using Brirerix.gui.comp.list;
using Brirerix.gui.comp.quest;
using Brirerix.gui.controls.lists;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.proxy.quests;
using Mivotix.Di;

namespace Brirerix.gui.controls.quest {
  public class UIQuestListWindow : UiRootMediator<QuestListWindowData, CompQuestListWindow> {
    [Inject] public QuestCmds Cmds;
    [Inject] public QuestSignals QuestSignals;

    /// <summary>
    /// Cells are UIQuestRenderer mediators, and they receive the padded list from GenerateListData
    /// rather than Data.QuestList itself.
    /// </summary>
    private UiListView<QuestModel, CompQuestRenderer, CompGrid> _grid;

    protected override void init() {
      base.init();
      _grid = UIBuilder.BuildGrid<QuestModel, CompQuestRenderer, UIQuestRenderer>(View.List, this);
      // The click signal passes the index of the cell in the padded grid data.
      _grid.View.Selection.OnItemClickSignal.add(onItemClicked);
    }

    protected override void enable() {
      base.enable();
      // The signals are subscribed only while the window is enabled. disable removes them before
      // base.disable, so a hidden window does not rebuild its grid.
      QuestSignals.QuestAdded.add(onQuestAdded);
      QuestSignals.QuestCompleted.add(onQuestCompleted);
    }

    protected override void disable() {
      QuestSignals.QuestCompleted.remove(onQuestCompleted);
      QuestSignals.QuestAdded.remove(onQuestAdded);
      base.disable();
    }

    /// <summary>
    /// The uid is ignored, and the whole grid is rebuilt from the current Data.QuestList.
    /// </summary>
    private void onQuestAdded(int uid) {
      _grid.Data = GenerateListData(Data.QuestList);
    }

    /// <summary>
    /// Same full rebuild as onQuestAdded, so a completed quest changes its cell on the next render.
    /// </summary>
    private void onQuestCompleted(int uid) {
      _grid.Data = GenerateListData(Data.QuestList);
    }

    private void onItemClicked(int dataIndex) {
      // The bounds check uses the unpadded list, so clicks on padding cells do nothing. For
      // example, with 2 quests a click on index 4 fails the Count > dataIndex test.
      if (dataIndex >= 0 && Data.QuestList.Count > dataIndex) {
        var clickedItem = Data.QuestList[dataIndex];
        // Entries of the list itself may also be null, and those are skipped too.
        if (clickedItem != null)
          Cmds.ShowQuestWindow(clickedItem.Uid);
      }
    }

    public override void dataChanged() {
      base.dataChanged();
      View.Head.Data = Data.Head;
      _grid.Data = GenerateListData(Data.QuestList);
      View.Book.Text.Data = Data.BookCondition;
    }

    /// <summary>
    /// ToList copies the list, so the appended nulls never reach Data.QuestList. The result has at
    /// least 6 items: 4 quests give 4 quests plus 2 nulls, while 8 quests stay 8 with no padding.
    /// Each null renders as an EMPTY cell.
    /// </summary>
    private List<QuestModel> GenerateListData(List<QuestModel> dataQuestList) {
      var quests = dataQuestList.ToList();
      while (quests.Count < 6)
        quests.Add(null);
      return quests;
    }
  }

  public class UIQuestRenderer : UiMediatorComposite<QuestModel, CompQuestRenderer> {
    [Inject] public UIBehaviorBuilder UIBehaviorBuilder;
    [Inject] public UIBuilder UIBuilder;

    /// <summary>
    /// These names are the keys under which the sub-mediators are registered in _stateMachine, and
    /// ChangeState looks them up by the same names.
    /// </summary>
    private static class States {
      public const string EMPTY = "EMPTY";
      public const string NORMAL = "NORMAL";
      public const string READY = "READY";
    }

    private controller.behaviors.stateMachine.StateMachine _stateMachine;
    private UIMediator _empty;
    private UIMediator _normal;
    private UIMediator _ready;

    protected override void init() {
      base.init();
      _stateMachine = UIBehaviorBuilder.BuildStateMachine(this, false);
      _empty = UIBuilder.BuildProto<UIMediator>(View.Empty);
      _normal = UIBuilder.BuildProto<UIQuestStateNormal>(View.Normal);
      _ready = UIBuilder.BuildProto<UIQuestStateComplete>(View.Ready);
      
      // Each sub-mediator is registered as one state, so only the sub-view for the current state
      // is active.
      UIBehaviorBuilder.AddUIState(_stateMachine, States.NORMAL, _normal, this);
      UIBehaviorBuilder.AddUIState(_stateMachine, States.EMPTY, _empty, this);
      UIBehaviorBuilder.AddUIState(_stateMachine, States.READY, _ready, this);
    }

    public override void dataChanged() {
      base.dataChanged();
      // A null Data comes from the list padding and shows EMPTY. Otherwise the quest is handed to
      // the matching sub-mediator before ChangeState, so the state that becomes visible already
      // holds the current quest.
      if (Data != null) {
        if (Data.CanComplete) {
          _ready.AcceptData(Data);
          _stateMachine.ChangeState(States.READY, true);
        }
        else {
          _normal.AcceptData(Data);
          _stateMachine.ChangeState(States.NORMAL, true);
        }
      }
      else {
        _stateMachine.ChangeState(States.EMPTY, true);
      }
    }
  }

  public class UIQuestStateComplete : UiMediatorComposite<QuestModel, CompQuestStateComplete> {
    
    [Inject] public QuestCmds Cmds;
    
    public override void dataChanged() {
      base.dataChanged();
      View.Text.Data = LocalizeTextUtils.GetUITextData("WindowQuestList.QuestComplete");
      View.Hero.Validate(Data.Hero.HeroIcon);
      CheckQuestReadyNotification();
    }
    
    private void CheckQuestReadyNotification() {
      // The animation plays whenever an unchecked QuestReady notification exists. Unlike
      // CheckQuestReceived, this method does not call CheckNotification.
      var notification = Data?.GetAnyUncheckedNotification(QuestNotificationType.QuestReady);
      if (notification != null) {
        // ResetToDefault runs before the trigger so the "QuestReceived" animation starts from the
        // animator's default state.
        Animations.ResetToDefault();
        Animations.SetAnimatorTrigger("QuestReceived");
      }
    }
  }

  public class UIQuestStateNormal : UiMediatorComposite<QuestModel, CompQuestStateNormal> {
    
    [Inject] public QuestCmds Cmds;
    [Inject] public UIBuilder Builder;
    
    private UiListView<QuestTaskModel, CompQuestTaskItem, CompListStatic> _needs;
    private UiTimer _timer;
    
    protected override void init() {
      base.init();
      // One UIQuestTaskItem per task, filled from Data.Tasks in dataChanged.
      _needs = Builder.BuildStaticList<QuestTaskModel, CompQuestTaskItem, UIQuestTaskItem>(View.List, this);
      _timer = Builder.BuildTimer(View.Timer, this);
    }
    
    public override void dataChanged() {
      base.dataChanged();
      _needs.Data = Data.Tasks;
      View.Hero.Validate(Data.Hero.HeroIcon);
      CheckQuestReceived();
    }
    
    /// <summary>
    /// When an unchecked QuestAdded notification exists, the "QuestReceived" animation plays, and
    /// the notification is passed to Cmds.CheckNotification with the quest uid.
    /// </summary>
    private void CheckQuestReceived() {
      var notification = Data?.GetAnyUncheckedNotification(QuestNotificationType.QuestAdded);
      if (notification == null)
        return;
      Animations.ResetToDefault();
      Animations.SetAnimatorTrigger("QuestReceived");
      Cmds.CheckNotification(Data.Uid, notification);
    }
  }

  /// <summary>
  /// Same three-state pattern as UIQuestRenderer, used for each row of UIQuestWindow's task list:
  /// EMPTY for null, READY when the task can be completed, PROCCESS otherwise.
  /// </summary>
  public class UIQuestTask : UiMediatorComposite<QuestTaskModel, CompQuestTask> {
    [Inject] public UIBehaviorBuilder UIBehaviorBuilder;
    [Inject] public UIBuilder UIBuilder;

    private static class States {
      public const string EMPTY = "EMPTY";
      public const string PROCCESS = "PROCCESS";
      public const string READY = "READY";
    }

    private controller.behaviors.stateMachine.StateMachine _stateMachine;
    private UIQuestTaskProccess _proccess;
    private UIQuestTaskComplete _complete;

    protected override void init() {
      base.init();
      _stateMachine = UIBehaviorBuilder.BuildStateMachine(this, false);
      // The empty view never receives data, so it is kept only as a local.
      var empty = UIBuilder.BuildProto<UIMediator>(View.Empty);
      _proccess = UIBuilder.BuildProto<UIQuestTaskProccess>(View.Proccess);
      _complete = UIBuilder.BuildProto<UIQuestTaskComplete>(View.Ready);
      UIBehaviorBuilder.AddUIState(_stateMachine, States.EMPTY, empty, this);
      UIBehaviorBuilder.AddUIState(_stateMachine, States.PROCCESS, _proccess, this);
      UIBehaviorBuilder.AddUIState(_stateMachine, States.READY, _complete, this);
    }

    public override void dataChanged() {
      base.dataChanged();
      if (Data != null) {
        if (Data.CanComplete) {
          // Here the sub-mediator's Data is assigned directly, whereas UIQuestRenderer uses
          // AcceptData.
          _complete.Data = Data;
          _stateMachine.ChangeState(States.READY, true);
        }
        else {
          _proccess.Data = Data;
          _stateMachine.ChangeState(States.PROCCESS, true);
        }
      }
      else {
        _stateMachine.ChangeState(States.EMPTY, true);
      }
    }
  }

  public class UIQuestTaskComplete : UiMediatorComposite<QuestTaskModel, CompTaskComplete> {
   
    public override void dataChanged() {
      base.dataChanged();
      View.Icon.Validate(Data.Icon);
      View.Description.Data = Data.Description;
      // Shows progress as "Progress/Count", for example "2/5".
      View.Count.text = $"{Data.Progress}/{Data.Count}";
    }
  }

  public class UIQuestTaskItem : UiMediatorComposite<QuestTaskModel, CompQuestTaskItem> {
    
    [Inject] public QuestProxy QuestProxy;
    [Inject] public QuestCmds Cmds;

    public override void dataChanged() {
      base.dataChanged();
      View.TaskIcon.Validate(Data.Icon);
      // The check-mark object is active only while the task can be completed.
      View.Galka.gameObject.SetActive(Data.CanComplete);
      CheckQuestTaskComplete();
    }
    
    private void CheckQuestTaskComplete() {
      if (Data == null)
        return;
      // The notification is read from the owning quest, found by QuestUid in CurrentQuests. The
      // null-conditional call skips quests that are not found.
      var quest = QuestProxy.CurrentQuests.Get(Data.QuestUid);
      var notification = quest?.GetTaskCompleteUncheckedNotification(Data.Index);
      if (notification == null)
        return;
      Animations.ResetToDefault();
      Animations.SetAnimatorTrigger("TaskComplete");
      Cmds.CheckNotification(Data.QuestUid, notification);
    }
  }

  public class UIQuestTaskProccess : UiMediatorComposite<QuestTaskModel, CompTaskProgress> {
   
    [Inject] public QuestCmds QuestCmds;
    [Inject] public IUIRootManager UIRootManager;
    [Inject] public controller.hint.HintUtils HintUtils;

    protected override void init() {
      base.init();
      View.BtnSearch.Click.add(onSearchClick);
      // The search button's hint is a localized text hint anchored to the button's transform.
      View.BtnSearch.HintData = HintUtils.GetTextHintData(View.BtnSearch.transform, "WindowQuest.Hint.ShowTarget", null);
    }
    
    /// <summary>
    /// The click handler added in init is removed here, before the base destroy.
    /// </summary>
    public override void Destroy(bool destroyGameObject = true) {
      View.BtnSearch.Click.remove(onSearchClick);
      base.Destroy(destroyGameObject);
    }

    private void onSearchClick(UnityEngine.EventSystems.PointerEventData obj) {
      // Windows tagged "window" are closed first, then QuestCmds.ShowTargetObject is given the
      // task model.
      UIRootManager.CloseByTag("window");
      QuestCmds.ShowTargetObject(Data);
    }

    public override void dataChanged() {
      base.dataChanged();
      View.Icon.Validate(Data.Icon);
      View.Description.Data = Data.Description;
      View.Count.text = $"{Data.Progress}/{Data.Count}";
    }
  }

  /// <summary>
  /// Data is a quest uid, and _viewQuestId decides which quest is actually shown.
  /// </summary>
  public class UIQuestWindow : UiRootMediator<int, CompQuestWindow> {
    [Inject] public UIBuilder Builder;
    [Inject] public QuestProxy QuestProxy;
    [Inject] public QuestCmds QuestCmds;

    private UiListView<QuestTaskModel, CompQuestTask, CompListStatic> _taskList;
    private UiListView<Brirerix.items.ItemPoint, comp.item.CompItemPoint, CompListStatic> _awardList;
    private UiSpine _hero;

    private QuestModel _quest;
    /// <summary>
    /// The value -1 means no quest is being viewed. The first dataChanged adopts Data, paging
    /// overwrites the value, and BeforeClose sets it back to -1 so the next opening uses the new
    /// Data.
    /// </summary>
    private int _viewQuestId = -1;
    
    protected override void init() {
      base.init();
      // The timer and remove-quest objects are hidden at init and never shown by this class.
      View.Timer.gameObject.SetActive(false);
      View.RemoveQuest.gameObject.SetActive(false);
      _taskList = Builder.BuildStaticList<QuestTaskModel, CompQuestTask, UIQuestTask>(View.TaskList, this);
      _awardList = Builder.BuildItemList(View.AwardList, this);
      _hero = Builder.BuildSpine(View.CharacterContainer, this);
      View.TextAward.Data = LocalizeTextUtils.GetUITextData("WindowQuest.Award");
      View.BtnCompleteText.Data = LocalizeTextUtils.GetUITextData("WindowQuest.BtnComplete");
    }

    public override void BeforeClose() {
      base.BeforeClose();
      _viewQuestId = -1;
    }

    protected override void enable() {
      base.enable();
      View.BtnLeft.Click.add(LeftClick);
      View.BtnRight.Click.add(RightClick);
      View.BtnComplete.Click.add(onBtnComplete);
    }

    protected override void disable() {
      View.BtnComplete.Click.remove(onBtnComplete);
      View.BtnLeft.Click.remove(LeftClick);
      View.BtnRight.Click.remove(RightClick);
      base.disable();
    }

    private void onBtnComplete(UnityEngine.EventSystems.PointerEventData obj) {
      // The uid is copied into a local before Close, and CompleteQuest is called only after the
      // window is closed.
      if (_quest != null && _quest.CanComplete) {
        var questUid = _quest.Uid;
        Close();
        QuestCmds.CompleteQuest(questUid);
      }
    }

    public override void dataChanged() {
      base.dataChanged();
      // Data is adopted only when no quest is tracked yet. The paging handlers set _viewQuestId
      // and Data to the same uid.
      if (_viewQuestId < 0)
        _viewQuestId = Data;
      _quest = QuestProxy.CurrentQuests.Get(_viewQuestId);
      if (_quest != null) {
        View.BtnComplete.gameObject.SetActive(_quest.CanComplete);
        View.TextHead.Data = _quest.QuestHead;
        _awardList.Data = _quest.Awards;
        _taskList.Data = _quest.Tasks;
        _hero.Data = _quest.Hero.Hero;
      }
      else {
        // A uid that is not in QuestProxy.CurrentQuests causes an exception here instead of an
        // empty window.
        throw new System.Exception("UIQuestWindow:: window mode when quest is null is not supported");
      }
    }

    private void RightClick(UnityEngine.EventSystems.PointerEventData obj) {
      if (_quest == null)
        return;
      // The next quest comes from QuestListViewData's ordering. When it returns null, the click
      // does nothing.
      var nextQuest = QuestProxy.QuestListViewData.GetNextQuest(_quest.Uid);
      if (nextQuest == null)
        return;
      _viewQuestId = nextQuest.Uid;
      Data = _viewQuestId;
    }
    
    private void LeftClick(UnityEngine.EventSystems.PointerEventData obj) {
      if (_quest == null)
        return;
      // Mirror of RightClick, using GetPrevQuest.
      var prevQuest = QuestProxy.QuestListViewData.GetPrevQuest(_quest.Uid);
      if (prevQuest == null)
        return;
      _viewQuestId = prevQuest.Uid;
      Data = _viewQuestId;
    }
  }
}
