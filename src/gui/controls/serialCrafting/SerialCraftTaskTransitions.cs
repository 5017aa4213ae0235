/*
 * Queues animated UI steps for the serial-crafting window. SerialCraftTaskTransitions turns each
 * event (a recipe added to the waiting queue, a product collected, a craft completed, a craft
 * started, a slot bought) into one or more transition objects. Each transition gets the current
 * window and object model through GetTargetTransition, is added to the queue and is started with
 * StartProcess. Each transition's start finds its target slot renderer and changes its data or
 * state, often plays a UICmds animation, and calls Complete when done; reset cancels pending
 * animations, listeners or drops. ChangeData calls Reset before storing a new model, so
 * transitions built after it receive that model.
 */
using Brirerix.Glib.utils;
using Brirerix.app;
using Brirerix.controller.behaviors.taskTransitions;
using Brirerix.controller.drop;
using Brirerix.gui.controls.cmds;
using Brirerix.gui.core.animations;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.recipes;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.controls.serialCrafting {
  public class SerialCraftTaskTransitions : TransitionsBehavior {
    [Inject] public UICmds UICmds;
    [Inject] public AppSignals AppSignals;
    [Inject] public IDropCmds DropCmds;
    [Inject] public RecipesProxy RecipesProxy;

    /// <summary>
    /// The window must be set before any transition is built, because GetTargetTransition passes it
    /// to every transition.
    /// </summary>
    public UIWindowSerialCrafting Window;

    private SerialCraftObjectModel _objectModel;
    
    protected override void init() {
      base.init();
      // The dispatcher is driven by the application's Update signal, and destroy tears it down.
      TickDispatcher = new AppTickDispatcher { UpdateSignal = AppSignals.Update };
    }

    protected override void destroy() {
      // Only a dispatcher of the AppTickDispatcher type, as created in init, is destroyed
      // explicitly.
      if (TickDispatcher != null && TickDispatcher is AppTickDispatcher)
        (TickDispatcher as AppTickDispatcher).Destroy();
      TickDispatcher = null;
      base.destroy();
    }

    public void ChangeData(SerialCraftObjectModel objectModel) {
      // Reset runs before the model is replaced. Transitions built afterwards get the new model
      // through GetTargetTransition.
      this.Reset();
      this._objectModel = objectModel;
    }

    /// <summary>
    /// Dependencies and the recipe id are assigned to the transition on each call, just before it
    /// is queued.
    /// </summary>
    public void AddTask(int recipeId) {
      TransitionAddTask transition = GetTargetTransition<TransitionAddTask>();
      transition.UICmds = UICmds;
      transition.DropCmds = DropCmds;
      transition.RecipesProxy = RecipesProxy;
      transition.RecipeId = recipeId;
      AddTransition(transition);
      StartProcess();
    }

    public void CollectProduct(int productId) {
      TransitionCollectProduct transition = GetTargetTransition<TransitionCollectProduct>();
      transition.ProductId = productId;
      transition.UICmds = UICmds;
      AddTransition(transition);
      StartProcess();
    }

    /// <summary>
    /// Three transitions are queued in order: resort, complete with recipe and product ids, then
    /// add the product to a basket.
    /// </summary>
    public void CraftComplete(int recipeId, int productId) {
      TransitionCraftResortProduct transitionResort =
        GetTargetTransition<TransitionCraftResortProduct>();
      AddTransition(transitionResort);
      
      TransitionCraftComplete transItemHit = this.GetTargetTransition<TransitionCraftComplete>();
      transItemHit.UICmds = this.UICmds;
      transItemHit.RecipeId = recipeId;
      transItemHit.ProductId = productId;
      this.AddTransition(transItemHit);

      TransitionCraftAddProduct transition = this.GetTargetTransition<TransitionCraftAddProduct>();
      transition.UICmds = UICmds;
      transition.ProductId = productId;
      AddTransition(transition);
      StartProcess();
    }

    /// <summary>
    /// The three start-craft phases are queued in order, and processing starts once all three are
    /// added.
    /// </summary>
    public void StartCraft() {
      TransitionStartCraftPhase0 transition0 =
        this.GetTargetTransition<TransitionStartCraftPhase0>();
      transition0.UICmds = this.UICmds;
      AddTransition(transition0);
      TransitionStartCraftPhase1 transition1 =
        this.GetTargetTransition<TransitionStartCraftPhase1>();
      transition1.UICmds = this.UICmds;
      AddTransition(transition1);
      TransitionStartCraftPhase2 transition2 =
        this.GetTargetTransition<TransitionStartCraftPhase2>();
      transition2.UICmds = this.UICmds;
      AddTransition(transition2);
      StartProcess();
    }

    public void OpenSlot() {
      TransitionBuySlot transition = GetTargetTransition<TransitionBuySlot>();
      AddTransition(transition);
      StartProcess();
    }

    /// <summary>
    /// The window and current model are bound on every call, so the transition always uses the
    /// latest model.
    /// </summary>
    private T GetTargetTransition<T>() where T : TaskTransitionSerialCraft, new() {
      T transition = this.GetTransition<T>();
      transition.Update(Window, _objectModel);
      return transition;
    }
  }

  internal abstract class TaskTransitionSerialCraft : TaskTransitionAbstract {
    protected UIWindowSerialCrafting _window;
    protected SerialCraftObjectModel _objectModel;

    /// <summary>
    /// Group ids used in the subclasses' _findingGroups and _settingGroups arrays.
    /// </summary>
    internal class Groups {
      public const int Wait = 0;
      public const int CurrentRecipe = 1;
      public const int StoreAdded = 2;
      public const int StoreCollecting = 3;
      public const int StartCraft = 4;
      public const int StartCraftPhase0 = 5;
      public const int FinishCraft = 6;
    }

    protected TaskTransitionSerialCraft() {
    }

    public void Update(UIWindowSerialCrafting window, SerialCraftObjectModel objectModel) {
      this._window = window;
      this._objectModel = objectModel;
    }
  }

  internal class TransitionAddTask : TaskTransitionSerialCraft {
    /// <summary>
    /// Pixels added to the slot's y position when the recipe input drop is subtracted.
    /// </summary>
    private const int DropOffest = 100;
    
    public UICmds UICmds;
    public IDropCmds DropCmds;
    public RecipesProxy RecipesProxy;
    public int RecipeId;

    private UISerialCraftWaitRenderer _slot;
    private UIAnimTask _task;
    private System.Collections.Generic.List<ItemPoint> _drop;
    private RectTransform _dropPosition;

    private const string AnimName = "CellAwaitToQueue";
    private const string TriggerName = "CellAwaitToQueue";

    public TransitionAddTask() {
      _findingGroups = new[] { TaskTransitionSerialCraft.Groups.Wait, TaskTransitionSerialCraft.Groups.StartCraft };
      _settingGroups = new[] { TaskTransitionSerialCraft.Groups.Wait };
    }

    protected override void start() {
      // Without a free waiting slot the transition completes at once, with no animation and no
      // drop.
      _slot = this.GetSlot();
      _drop = null;
      _dropPosition = null;
      if (this._slot == null) {
        this.Complete();
      }
      else {
        RecipeInfo recipeInfo = RecipesProxy.GetRecipeInfo(RecipeId);
        // The recipe's input items become the drop taken away after the animation. A missing
        // RecipeInfo leaves _drop null, so no drop is subtracted.
        if (recipeInfo != null)
          _drop = recipeInfo.Input;
        _dropPosition = _slot.View.gameObject.transform as RectTransform;
        this._slot.Data.RecipeId = RecipeId;
        // Reassigning the same Data makes the renderer take the changed RecipeId.
        this._slot.Data = this._slot.Data;
        this._task = new UIAnimTask {
          AnimName = AnimName,
          Target = this._slot.NormalState,
          TriggerName = TriggerName,
          CompleteClb = this.OnAnimComplete
        };
        this.UICmds.PlayAnim(this._task);
      }
    }

    /// <summary>
    /// The drop is subtracted only after the animation ends. It appears at the slot position raised
    /// by DropOffest (for example y 300 becomes 400), or with no position when the slot transform
    /// is not a RectTransform.
    /// </summary>
    private void OnAnimComplete() {
      if (_drop != null && DropCmds != null) {
        if (_dropPosition == null)
          DropCmds.Minus(_drop);
        else {
          var pos = _dropPosition.position;
          pos.y += DropOffest;
          DropCmds.Minus(_drop, pos);
        }

        _drop = null;
      }

      this._task = null;
      this._window.UpdateVisibleStoreText();
      this.Complete();
    }

    /// <summary>
    /// Returns the first waiting slot that is in the Normal state and has RecipeId -1, or null when
    /// every slot is taken.
    /// </summary>
    private UISerialCraftWaitRenderer GetSlot() {
      for (int index = 0, len = this._window.Wait.Data.Count; index < len; ++index) {
        UISerialCraftWaitData data = _window.Wait.GetData(index);
        if (data.State == UISerialCraftWaitData.States.Normal && data.RecipeId == -1)
          return (_window.Wait.GetMediator(index) as UISerialCraftWaitRenderer);
      }

      return null;
    }

    protected override void reset() {
      // A drop not yet subtracted is passed to DropCmds.Fake with false. A running animation is
      // reset by its uid after _task is cleared.
      if (_drop != null && DropCmds != null)
      {
        DropCmds.Fake(_drop, false);
        _drop = null;
      }
      if (this._task != null) {
        string uid = this._task.Uid;
        this._task = null;
        this.UICmds.ResetAnim(uid);
      }

      this._slot = null;
    }
  }

  internal class TransitionBuySlot : TaskTransitionSerialCraft {
    /// <summary>
    /// _buyed is the first slot in the Buy state, and _prevSlot is the slot just before it, if any.
    /// The two flags record which state changes have finished.
    /// </summary>
    private UISerialCraftWaitRenderer _buyed;
    private UISerialCraftWaitRenderer _prevSlot;
    private bool _buyedComplete = false;
    private bool _prevComplete = false;

    public TransitionBuySlot() {
      _findingGroups = new[] { TaskTransitionSerialCraft.Groups.Wait };
      _settingGroups = new[] { TaskTransitionSerialCraft.Groups.Wait };
    }

    protected override void start() {
      this.FindSlots();
      if (_buyed != null)
        this.ChangeBuyed();
      else
        this.Complete();
    }

    /// <summary>
    /// Only the first slot in the Buy state is used. _prevSlot is set only when that slot has an
    /// index above 0.
    /// </summary>
    private void FindSlots() {
      if (this._window != null && this._window.Wait != null) {
        for (int index = 0, len = this._window.Wait.Data.Count; index < len; ++index) {
          var data = this._window.Wait.GetData(index);
          if (data != null && data.State == UISerialCraftWaitData.States.Buy) {
            if (index > 0)
              _prevSlot = _window.Wait.GetMediator(index - 1) as UISerialCraftWaitRenderer;
            _buyed = this._window.Wait.GetMediator(index) as UISerialCraftWaitRenderer;
            break;
          }
        }
      }
    }

    private void ChangeBuyed() {
      // When there is no previous slot, or it is not Unvisible, only the bought slot animates, to
      // Normal, and the previous step counts as done. The listener is attached with addOnce before
      // the state changes so that change event is caught.
      if (_prevSlot == null || _prevSlot.Data.State != UISerialCraftWaitData.States.Unvisible) {
        _prevComplete = true;
        _buyed.StateMachine.Changed.addOnce(this.OnChangeBuyed);
        _buyed.Data.State = UISerialCraftWaitData.States.Normal;
        _buyed.UpdateState(true);
        return;
      }

      // Otherwise the previous slot is moved to Normal (or counted as done if it already is), and
      // the bought slot is moved to Unvisible.
      if (_prevSlot.Data.State != UISerialCraftWaitData.States.Normal) {
        _prevSlot.StateMachine.Changed.addOnce(this.OnChangePrev);
        _prevSlot.Data.State = UISerialCraftWaitData.States.Normal;
        _prevSlot.UpdateState(true);
      }
      else {
        OnChangePrev();
      }

      _buyed.StateMachine.Changed.addOnce(this.OnChangeBuyed);
      _buyed.Data.State = UISerialCraftWaitData.States.Unvisible;
      _buyed.UpdateState(true);
    }

    private void OnChangePrev() {
      _prevComplete = true;
      TransitionComplete();
    }

    private void OnChangeBuyed() {
      _buyedComplete = true;
      TransitionComplete();
    }
    
    private void TransitionComplete() {
      // The rest runs only after both the previous-slot and bought-slot changes have reported.
      if (_prevComplete == false || _buyedComplete == false)
        return;
      // The slot after the bought one becomes the new Buy slot if it exists. With SlotIndex 2 and
      // 5 slots, slot 3 becomes Buy; with 3 slots nothing changes.
      if (this._window.Wait.Data.Count > _buyed.Data.SlotIndex + 1) {
         var nextSlotIndex = _buyed.Data.SlotIndex + 1;
         var nexSlotData = _window.Wait.GetData(nextSlotIndex);
         var nextSlotMediator = _window.Wait.GetMediator(nextSlotIndex);
         nexSlotData.State = UISerialCraftWaitData.States.Buy;
         nextSlotMediator.Data = nexSlotData;
      }
      this._window.AddStoreSlot();
      Complete();
    }

    /// <summary>
    /// Clears both flags and detaches any pending state-change listeners, so a later run starts
    /// from scratch.
    /// </summary>
    protected override void reset() {
      _buyedComplete = false;
      _prevComplete = false;
      if (_buyed != null) {
        _buyed.StateMachine.Changed.remove(OnChangeBuyed);
        _buyed = null;
      }
      if (_prevSlot != null) {
        _prevSlot.StateMachine.Changed.remove(OnChangePrev);
        _prevSlot = null;
      }
    }
  }

  internal class TransitionCollectProduct : TaskTransitionSerialCraft {
    public UICmds UICmds;
    public int ProductId;

    private UISerialCraftStoreRenderer _slot;
    private UIAnimTask _task;
    
    private const string AnimName = "BasketReadyHarvest";
    private const string TriggerName = "BasketReadyHarvest";

    public TransitionCollectProduct() {
      // Looks in the StoreAdded group and sets the StoreCollecting group.
      _findingGroups = new[] { TaskTransitionSerialCraft.Groups.StoreAdded };
      _settingGroups = new[] { TaskTransitionSerialCraft.Groups.StoreCollecting };
    }

    protected override void start() {
      this._slot = this.GetSlot(this.ProductId);
      // The animation plays only when the basket holding ProductId is shown in its "Normal" state.
      // Otherwise the transition completes with the basket data left unchanged.
      if (this._slot == null || this._slot.StateMachine.ViewedState != "Normal")
        Complete();
      else {
        PlayAnim();
      }
    }

    private void PlayAnim() {
      this._task = new UIAnimTask {
        AnimName = AnimName,
        Target = _slot.NormalState,
        TriggerName = TriggerName,
        CompleteClb = this.OnAnimComplete
      };
      this.UICmds.PlayAnim(this._task);
    }

    /// <summary>
    /// After the animation, the basket is emptied and its data reassigned so the renderer
    /// refreshes, and then the store text is updated.
    /// </summary>
    private void OnAnimComplete() {
      this._task = null;
      this._slot.Data.Production = null;
      this._slot.Data.State = UISerialCraftStoreData.States.Empty;
      this._slot.Data = this._slot.Data;
      this._window.UpdateVisibleStoreText();
      this.Complete();
    }

    /// <summary>
    /// Returns the first store basket whose production has the given ProductId, or null if the
    /// window or a match is missing.
    /// </summary>
    private UISerialCraftStoreRenderer GetSlot(int productId) {
      if (this._window == null)
        return null;
      for (int index = 0, len = this._window.Store.Data.Count; index < len; ++index) {
        UISerialCraftStoreData data = this._window.Store.GetData(index);
        if (data.Production != null && data.Production.ProductId == productId)
          return (_window.Store.GetMediator(index) as UISerialCraftStoreRenderer);
      }

      return null;
    }

    protected override void reset() {
      if (this._task != null) {
        string uid = this._task.Uid;
        this._task = null;
        this.UICmds.ResetAnim(uid);
      }

      this._slot = null;
    }
  }

  internal class TransitionCraftAddProduct : TaskTransitionSerialCraft {
    public int ProductId;
    public UICmds UICmds;

    private UISerialCraftStoreRenderer _basket;
    private UIAnimTask _basketTask;
    
    private const string BusketAnimName = "BasketReadyOpen";
    private const string BusketTriggerName = "BasketReadyOpen";

    public TransitionCraftAddProduct() {
      _findingGroups = new[] { TaskTransitionSerialCraft.Groups.StoreAdded,
        TaskTransitionSerialCraft.Groups.StoreCollecting, TaskTransitionSerialCraft.Groups.FinishCraft
      };
      _settingGroups = new[] { TaskTransitionSerialCraft.Groups.StoreAdded,
        TaskTransitionSerialCraft.Groups.FinishCraft
      };
    }

    protected override void start() {
      this._basket = this.GetBasket();
      if (this._basket == null) {
        this.Complete();
      }
      else {
        // The first Empty basket receives the product taken from the model and is set to Normal.
        this._basket.Data.Production = this._objectModel.GetProduct(this.ProductId);
        this._basket.Data.State = UISerialCraftStoreData.States.Normal;
        this._basket.Data = this._basket.Data;
        // If the state machine is not yet showing "Normal", the opening animation waits for one
        // Changed event; otherwise it starts at once.
        if (this._basket.StateMachine.ViewedState != "Normal")
          this._basket.StateMachine.Changed.addOnce(this.OnBasketStateChanged);
        else
          OnBasketStateChanged();
      }
    }

    private void OnBasketStateChanged() {
      this._basketTask = new UIAnimTask {
        AnimName = BusketAnimName,
        TriggerName = BusketTriggerName,
        Target = this._basket.NormalState,
        CompleteClb = this.OnBasketAnimComplete
      };
      this.UICmds.PlayAnim(this._basketTask);
    }

    private void OnBasketAnimComplete() {
      this._basketTask = null;
      this.Complete();
    }

    private UISerialCraftStoreRenderer GetBasket() {
      for (int index = 0, len = this._window.Store.Data.Count; index < len; ++index) {
        UISerialCraftStoreData data = this._window.Store.GetData(index);
        if (data.State == UISerialCraftStoreData.States.Empty)
          return (this._window.Store.GetMediator(index) as UISerialCraftStoreRenderer);
      }

      return null;
    }

    /// <summary>
    /// Cancels the running basket animation by uid and detaches the state listener if start had
    /// found a basket.
    /// </summary>
    protected override void reset() {
      if (this._basketTask != null) {
        string uid = this._basketTask.Uid;
        this._basketTask = null;
        this.UICmds.ResetAnim(uid);
      }

      if (this._basket != null) {
        this._basket.StateMachine.Changed.remove(this.OnBasketStateChanged);
        this._basket = null;
      }
    }
  }
}
