/*
 * Decides whether a meta bot may appear by running the validate entries configured for the module.
 * The command keeps one checker object per validate key and injects dependencies into all of them
 * on each execute. _validate then walks info.validates in order and hands each entry to the
 * checker for its type through the model field. It reports each result through
 * metaBots.validateSgn when that signal exists and stores the overall outcome in result. Null
 * entries and types with no checker are skipped and count as passing.
 */
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.confs;
using Brirerix.locations;
using Brirerix.modules.metaBots.data;
using Mivotix.Di;

namespace Brirerix.modules.metaBots.cmd
{
	public class CmdMetaBot_Validator : Command {

		[Inject] public MetaBotsMng      metaBots;
		[Inject] public ILocationModule  locations;
		[Inject] public IInjector        Injector;

		public bool                     result;
		public MetaBotModuleModel       info;

		private Dictionary<string, MetaBot_Validate> _validators = new Dictionary<string, MetaBot_Validate>();

		/// <summary>
		/// These keys match the validate keys MetaBotParser accepts, so every parsed entry finds a
		/// checker.
		/// </summary>
		public CmdMetaBot_Validator() {
			_validators["respawn"]             = new MetaBot_ValidateRespawn();
			_validators["plants"]              = new MetaBot_ValidatePlants();
			_validators["plants_full_grown"]   = new MetaBot_ValidateFullGrown();
			_validators["can_craft"]           = new MetaBot_ValidateCanCraft();
			_validators["craft_full_queue"]    = new MetaBot_ValidateFullQueue();
			_validators["orders_complete"]     = new MetaBot_ValidateOrdersComplete();
			_validators["orders_in_award"]     = new MetaBot_ValidateOrderInAward();
		}

		public override void execute () {
			base.execute();

			foreach(var validator in _validators.Values) {
				Injector.InjectInto(validator);
			}

			result = _validate();
		}

		private bool _validate() {

			// Without a user location or a current location nothing is checked and the result is
			// false.
			if(!locations.IsUser || locations.Current == null) return false;

			var r = true;
			foreach(var item in info.validates) {
				if(item != null) {
					if(_validators.ContainsKey(item.type)) {
						var validator = _validators[item.type];
						// One checker instance serves every entry of its type, so model is
						// reassigned before each call.
						validator.model = item;
						var val = validator.execute();
						if(metaBots != null && metaBots.hasValidateSgn) {
							metaBots.validateSgn.dispatch(item.type, val);
						}
						if(!val) {
							r = false;
							// Normally the first failure ends validation. Under a debug uid the
							// loop continues so every entry's result is still dispatched, and
							// false is returned at the end.
							if(!Settings.IsDebugUid) return false;
						}
					}
				}
			}
			return r;
		}
	}

	/// <summary>
	/// Base checker that passes by default; subclasses read model, which the command sets before
	/// each execute.
	/// </summary>
	public class MetaBot_Validate {
		public MetaBotValidatorInfo_Base model;

		public virtual bool execute() {
			return true;
		}
	}

	/// <summary>
	/// Counts craft objects that are working, have a free slot, and can start at least one
	/// available recipe whose output exists and whose input the real store covers. The break makes
	/// each such craft count once. Fails when that count exceeds the limit for the number of
	/// craft-type objects. Example: borders 1/0 and 3/1 with three crafts give limit 1, so a second
	/// startable craft fails.
	/// </summary>
	public class MetaBot_ValidateCanCraft : MetaBot_Validate {

		[Inject] public ILocationModule                   locations;
		[Inject] public Brirerix.model.proxy.ResourceProxy   resource;
		[Inject] public Brirerix.model.proxy.RecipesProxy    RecipesProxy;
		[Inject] public Brirerix.confs.craft.ICraftInfoProxy CraftInfoProxy;

		public MetaBotValidatorInfo_Craft targetModel => model as MetaBotValidatorInfo_Craft;

		public override bool execute () {
			var craftList = locations.Current.GetObjectsByType(ModuleId.CRAFT.key);

			if(craftList != null && craftList.Count > 0) {
				var limit = targetModel.getLimit(craftList.Count);
				var validate = 0;

				foreach(var item in craftList) {
					var craft = item as Brirerix.model.proxy.craft.CraftObjectModel;
					if(craft != null) {
						// Проверка состояния крафта
						if(craft.CraftState == Brirerix.model.proxy.craft.CraftStates.WORK && craft.HasFreeSlot) {
							if(craft.CraftInfo.CraftGroup != null) {
								var recipes = CraftInfoProxy.GetCraftAvailableRecipes(craft.CraftInfo.CraftGroup);
								if(recipes != null && recipes.Count > 0) {
									for(var i = 0; i < recipes.Count; i++) {
										var craftItemInfo = recipes[i];
										if(craftItemInfo == null) continue;
										var recipe = RecipesProxy.GetRecipeInfo(craftItemInfo.RecipeId);
										if(recipe?.OutputItem != null) {
											if(resource.RealStore.check(recipe.Input)) {
												validate++;
												if(validate > limit) return false;
												break;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return true;
		}
	}

	/// <summary>
	/// For each configured plant entry, counts objects in its group whose plant state is Complete.
	/// Fails when isFullGrown reports the group, when one group's count exceeds free ITEM storage,
	/// or when the sum over all groups does. Example: with 5 free places and two groups of 3, each
	/// group passes alone but the total of 6 fails.
	/// </summary>
	public class MetaBot_ValidateFullGrown : MetaBot_Validate {

		[Inject] public ILocationModule                     locations;
		[Inject] public Brirerix.model.provider.StorageProxyProvider StorageProxyProvider;

		public MetaBotValidatorInfo_PlantsFullGrown targetModel => model as MetaBotValidatorInfo_PlantsFullGrown;


		public override bool execute () {

			int objs = 0;
			foreach(var item in targetModel.items.Values) {
				var plantId = item.plantId;
				var group   = item.group;
				var grows = locations.Current.GetObjectsByGroup(group);
				var fullGrowns = 0;
				int total = 0;

				if(grows != null) {
					for(var i = 0; i < grows.Count; i++) {
						var grow = grows[i];
						if(grow is Brirerix.model.proxy.plant.PlantObjectModel && (grow as Brirerix.model.proxy.plant.PlantObjectModel).State == Brirerix.model.proxy.plant.PlantStates.Complete) {
							fullGrowns++;
						}
					}
					total = grows.Count;
				}

				objs += fullGrowns;

				if(targetModel.isFullGrown(plantId, fullGrowns, total) || fullGrowns > StorageProxyProvider.FreeSpace(StorageIds.ITEM.key)) return false;
			}

			if(objs > StorageProxyProvider.FreeSpace(StorageIds.ITEM.key)) return false;

			return true;
		}
	}
	/// <summary>
	/// Fails when isFullQueues reports full queues, or when finished slots summed over all craft
	/// objects exceed free CRAFT storage. isFullQueues gets the number of working crafts whose
	/// crafts are all complete and the number of craft-type objects. No craft objects means a pass.
	/// </summary>
	public class MetaBot_ValidateFullQueue : MetaBot_Validate {

		[Inject] public ILocationModule                     locations;
		[Inject] public Brirerix.model.provider.StorageProxyProvider StorageProxyProvider;

		public MetaBotValidatorInfo_CraftFullQueue targetModel => model as MetaBotValidatorInfo_CraftFullQueue;


		public override bool execute () {
			var items = locations.Current.GetObjectsByType(ModuleId.CRAFT.key);
			var fullQueues = 0;
			int objCount = 0;
			if(items != null && items.Count > 0) {
				foreach(var item in items) {
					var craft = item as Brirerix.model.proxy.craft.CraftObjectModel;
					if(craft != null) {
						if(craft.CraftState == Brirerix.model.proxy.craft.CraftStates.WORK && craft.IsAllCraftsComplete) {
							fullQueues++;
						}
					}
					if(craft != null) objCount += craft.GetFinishedSlots().Count;
				}
				if(targetModel.isFullQueues(fullQueues, items.Count) || objCount > StorageProxyProvider.FreeSpace(StorageIds.CRAFT.key)) return false;
			}

			return true;
		}
	}

	/// <summary>
	/// Passes only while no order is in the IS_AWARD state.
	/// </summary>
	public class MetaBot_ValidateOrderInAward : MetaBot_Validate {

		[Inject] public Brirerix.model.proxy.OrdersProxy orderProxy;
		public override bool execute()
		{
			var res = orderProxy.GetOrderInState(Brirerix.model.orders.OrderState.IS_AWARD) == null;
			if(!res) {
				return false;
			}
			return true;
		}
	}
	/// <summary>
	/// Fails as soon as any slot holds an order whose needs the real store can already cover.
	/// </summary>
	public class MetaBot_ValidateOrdersComplete : MetaBot_Validate {

		[Inject] public Brirerix.model.proxy.ResourceProxy  resource;
		[Inject] public Brirerix.model.proxy.OrdersProxy    orderProxy;

		public MetaBotValidatorInfo_Base targetModel => model;

		public override bool execute() {
			foreach(var slot in orderProxy.Slots.Values) {
				// Проверяем, что в слоте есть заказ и ресурсов достаточно для его выполнения
				if(slot != null && slot.HasOrder && resource.RealStore.check(slot.Order.Needs))	{
					return false;
				}
			}
			return true;
		}
	}

	/// <summary>
	/// Fails when isLimit reports a limit for any configured plant entry. It gets the count of
	/// objects with that plant id and the size of the entry's group, with a missing group counting
	/// as 0.
	/// </summary>
	public class MetaBot_ValidatePlants : MetaBot_Validate {

		[Inject] public Brirerix.locations.ILocationModule locations;

		public MetaBotValidatorInfo_Plants targetModel => model as MetaBotValidatorInfo_Plants;

		public override bool execute () {

			foreach(var item in targetModel.items.Values) {
				var plantId = item.plantId;
				var group   = item.group;
				var current = locations.Current.GetObjectCountById(plantId);
				var total   = locations.Current.GetObjectsByGroup(group)?.Count ?? 0;
				if(targetModel.isLimit(plantId, current, total)) return false;
			}

			return true;
		}
	}

	/// <summary>
	/// Always passes; min and max fall back to 60 and 300 when the model is not a respawn entry.
	/// </summary>
	public class MetaBot_ValidateRespawn : MetaBot_Validate {

		[Inject] public ILocationModule locations;

		public MetaBotValidatorInfo_Respawn targetModel => model as MetaBotValidatorInfo_Respawn;

		public override bool execute() {
			var min = targetModel?.min ?? 60;
			var max = targetModel?.max ?? 300;
			return true;
		}
	}
}
