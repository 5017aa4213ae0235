/*
 * Tracks added serial crafts and, on each global timer tick, runs the ActualTime command for each
 * working craft whose recipe time has passed on the server clock. _pull holds every added craft by
 * uid, and _worked holds those in WORK state, kept current by ChangeState. Listeners are attached
 * when _pull gets its first craft and detached when the last one is unregistered.
 */
using System.Collections.Generic;
using Brirerix.objects;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.recipes;
using Brirerix.net;
using Brirerix.utils;

using Mivotix.Di;

namespace Brirerix.controller.serialCrafting {
	public class SerialCraftingService {
		[Inject]
		public BrirerixObjectSignals BrirerixObjectSignals;
		
		[Inject]
		public SerialCraftSignals SerialCraftSignals;
		
		[Inject]
		public IGlobalTimer Timer;
		
		[Inject]
		public IServerTime ServerTime;

		[Inject]
		public RecipesProxy RecipesProxy;
		
		[Inject]
		public ISerialCraftingCmds Cmds;
	
		private Dictionary<int, SerialCraftObjectModel> _pull = new Dictionary<int, SerialCraftObjectModel>();
		private Dictionary<int, SerialCraftObjectModel> _worked = new Dictionary<int, SerialCraftObjectModel>();
		private List<SerialCraftObjectModel> _temp = new List<SerialCraftObjectModel>();
		
		public void AddCraft(SerialCraftObjectModel craft) {
			if (craft == null || craft.IsDestroyed) {
				return;
			}
			
			_pull[craft.Uid] = craft;

			if (_pull.Count == 1) {
				AddListener();
			}

			// The current state is applied right away, so a craft already in WORK starts being
			// timed.
			CraftChangeState(craft.Uid, craft.CraftState);
		}

		private void AddListener() {
			Timer.onTick.add(OnTick);
			BrirerixObjectSignals.OnUnregistry.add(OnUnregistry);
			SerialCraftSignals.ChangeState.add(CraftChangeState);
		}

		private void CraftChangeState(int craftUid, CraftStates craftState) {
			// States other than WAIT and WORK leave _worked as it is.
			switch (craftState) {
				case CraftStates.WAIT:
					_worked.Remove(craftUid);
					break;
				case CraftStates.WORK:
					// WORK looks the uid up in _pull, so the craft must have been added before its
					// state changes, or the dictionary lookup throws.
					_worked[craftUid] = _pull[craftUid];
					break;
			}
		}
		
		private void OnUnregistry(BrirerixObjectModel obj) {
			if (obj is SerialCraftObjectModel) {
				if (_worked.ContainsKey(obj.Uid)) {
					_worked.Remove(obj.Uid);
				}
				
				if (_pull.ContainsKey(obj.Uid)) {
					_pull.Remove(obj.Uid);
					
					if (_pull.Count == 0) {
						RemoveListener();
					}
				}
			}
		}
		
		private void RemoveListener() {
			Timer.onTick.remove(OnTick);
			BrirerixObjectSignals.OnUnregistry.remove(OnUnregistry);
			SerialCraftSignals.ChangeState.remove(CraftChangeState);
		}
		
		private void OnTick() {
			foreach (SerialCraftObjectModel craft in _worked.Values) {
				if (craft.IsDestroyed || craft.IsLocked || craft.CraftState != CraftStates.WORK) {
					continue;
				}
				
				RecipeInfo recipe = RecipesProxy.GetRecipeInfo(craft.CurrentRecipe);
				
				// A craft is due once the elapsed time reaches the recipe time. With Time 60 and
				// Timestamp 950, it is skipped at 1000 (50 elapsed) and queued at 1010 (60
				// elapsed).
				if (recipe.Time <= ServerTime.CurrentTime - craft.Timestamp) {
					_temp.Add(craft);
				}
			}

			// Due crafts are gathered first, so a state change set off by ActualTime does not
			// alter _worked while it is being enumerated.
			foreach (SerialCraftObjectModel craft in _temp) {
				Cmds.ActualTime(craft);
			}
			
			_temp.Clear();
		}
	}
}
