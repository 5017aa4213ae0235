/*
 * Collects finished products from a serial craft's store slots. execute takes one product at once.
 * If others remain, it enters the UI interaction game mode with itself as handler, so each later
 * touch on a slot collects that slot's product. Each collection calls
 * ISerialCraftingCmds.GetProduct with the slot's transform as the drop start. It then nulls that
 * entry in the array given to Init, so the slot is not found or collected again.
 */
using Glib.utils.commands;
using Brirerix.controller.crafting;
using Brirerix.controller.utils;
using Brirerix.gameModes;
using Brirerix.gui.controls.serialCrafting;
using Brirerix.inputs;
using Brirerix.model.proxy.craft;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.controller.serialCrafting {
	public class CmdSerialCraftStartHarvestMode : ICommand, GameModeUiInteraction.IHandler {
		[Inject]
		public IGameModeManager GameModeManager;
		
		[Inject]
		public ISerialCraftingCmds SerialCraftingCmds;
		
		private SerialCraftObjectModel _craftObjectModel;
		private DndNode<UISerialCraftStoreData>[] _slots;
		private int _pointerId;

		private SerialCraftObjectModel.Product _product;
		
		public CmdSerialCraftStartHarvestMode() {
		}

		public ICommand Init(SerialCraftObjectModel craftObjectModel, SerialCraftObjectModel.Product product, DndNode<UISerialCraftStoreData>[] slots, int pointerId) {
			_craftObjectModel = craftObjectModel;
			_slots = slots;
			_product = product;
			// A pointer id of -1 is stored as 0; any other value, including other negatives, is
			// kept as given.
			_pointerId = pointerId != -1 ? pointerId : 0;

			return this;
		}

		/// <summary>
		/// Returns the index of the slot whose production is the product. Failing that, it returns
		/// the first non-null slot, or -1 when every slot is null. For example, [null, X, Y] gives
		/// 2 for product Y and 1 for any other product.
		/// </summary>
		private int FindDndNodeIndex(SerialCraftObjectModel.Product product) {
			int firstEmptySlot = -1;
			
			for (int i = 0; i < _slots.Length; i++) {
				DndNode<UISerialCraftStoreData> node = _slots[i];
				
				if (node == null) {
					continue;
				}

				if (firstEmptySlot == -1) {
					firstEmptySlot = i;
				}
				
				if (node.Model.Production == product) {
					return i;
				}
			}

			return firstEmptySlot;
		}

		private void RemoveSlot(int nodeIndex) {
			if (nodeIndex != -1) {
				_slots[nodeIndex] = null;
			}
		}
		
		public void execute() {
			int nodeIndex = FindDndNodeIndex(_product);
			
			SerialCraftingCmds.GetProduct(
				_craftObjectModel,
				_product.ProductId,
				nodeIndex != -1 ? _slots[nodeIndex].Transform : new RectTransform()
			);

			// The slot is cleared only after GetProduct has used its transform; an index of -1
			// leaves the array untouched.
			RemoveSlot(nodeIndex);

			if (HasSlotsWithProduct()) {
				GameModeManager.Set(GameModeId.UiInteraction, this);
			}
		}

		/// <summary>
		/// Uses the same tests as ProcessTouch: a non-null slot whose model is in Normal state and
		/// holds a production.
		/// </summary>
		private bool HasSlotsWithProduct() {
			foreach (DndNode<UISerialCraftStoreData> node in _slots) {
				if (node != null && node.Model != null
				    && node.Model.State == UISerialCraftStoreData.States.Normal
				    && node.Model.Production != null) {
					
					return true;
				}
			}

			return false;
		}
		
		public int GetPointerId() {
			return _pointerId;
		}

		public void SetDraggableUiPosition(Vector2 p) {
		}

		public void OnModeDeactivate() {
		}

		/// <summary>
		/// Ignores every touch while the craft is locked. Otherwise it collects the first
		/// collectable slot whose screen rect contains the touch, and returns true only when that
		/// leaves no collectable slot.
		/// </summary>
		public bool ProcessTouch(TouchData touchData) {
			if (_craftObjectModel.IsLocked)  {
				return false;
			}

			for (int i = 0; i < _slots.Length; i++) {
				DndNode<UISerialCraftStoreData> node = _slots[i];
				
				if (node == null || !node.ScreenRect.Contains(touchData.Position) || node.Model == null) {
					continue;
				}

				if (node.Model.State != UISerialCraftStoreData.States.Normal) {
					continue;
				}

				if (node.Model.Production == null) {
					continue;
				}
				
				SerialCraftingCmds.GetProduct(
					_craftObjectModel, 
					node.Model.Production.ProductId,
					node.Transform
				);

				RemoveSlot(i);

				return !HasSlotsWithProduct();
			}

			return false;
		}
	}
}
